/*
 * Describes one ingredient by name, with a set of tags, a preferred size on a frazzle and three
 * texture asset paths built from the name.
 */
using System;
using System.Collections.Generic;
namespace TestGame01.objects {
	class Ingredient
	{
		//---fields---
		string _name;
		/// <summary>
		/// Starts empty rather than null; the setter can replace it.
		/// </summary>
		HashSet<string> _tags = new HashSet<string>();
		string _standardTexture;
		string _memoryTexture;
		string _associateTexture;
        int preferredSizeOnFrazzle = 80;
		
		//---properties---
		public string Name {
			
			get {return _name;}
			set {_name=value;}
		}
		
		public HashSet<String> Tags {
			
			get {return _tags;}
			set {_tags=value;}
		}
		
		public string StandardTexture {
			
			get {return _standardTexture;}
			set {_standardTexture=value;}
		}
		
		public string MemoryTexture {
			
			get {return _memoryTexture;}
			set {_memoryTexture=value;}
		}
		
		public string AssociateTexture {
			
			get {return _associateTexture;}
			set {_associateTexture=value;}
		}

        public int PreferredSizeOnFrazzle {

            get { return preferredSizeOnFrazzle; }
            set { preferredSizeOnFrazzle = value; }
        }
		
		
		//---constructors---
		public Ingredient (string name){
			
			this._name = name; 
			//build standardTexture name
			//lower case
			this._standardTexture = "ingredients/"+name.ToLower();
			this._memoryTexture = "memoryCards/"+name.ToLower();
			this._associateTexture = "memoryCards/"+name.ToLower()+"T";		
		}
	}
}
