using TestGame01.objects;

namespace TestGame01.animations
{
    /// <summary>
    /// animation to change the layerdepth of an object
    /// </summary>
    class LayerDepthChange : Animation2D
    {
        private float _layerDepth;

        /// <summary>
        /// constructor for an LayerDepthChange
        /// </summary>
        /// <param name="animatedObj">the object to change the layer depth of</param>
        /// <param name="offset">frame in the animation to start at</param>
        /// <param name="layerDepth">the object´s new layer depth</param>
        public LayerDepthChange(Object2D animatedObj, int offset, float layerDepth)
        {
            _animatedObject = animatedObj;
            _offset = offset;
            _duration = 1;
            _layerDepth = layerDepth;
        }

        protected override void frameEffect()
        {
            _animatedObject.LayerDepth = _layerDepth;
        }
    }

}
