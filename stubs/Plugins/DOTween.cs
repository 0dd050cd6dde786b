// Stand-in for the DOTween plug-in: types named only as type arguments in the Lua AOT list (empty).
namespace DG.Tweening
{
    public abstract class Tween { }
    public struct Color2 { }
}
