// Unity members the NGUI stand-in needs, added to the engine stand-in's partial types.
namespace UnityEngine
{
    public partial struct Bounds
    {
        public void Encapsulate(Bounds b) { Encapsulate(b.min); Encapsulate(b.max); }
    }
}
