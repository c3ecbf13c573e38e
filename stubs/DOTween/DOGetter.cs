// Stand-in for DOTween (DG.Tweening.Core getter and setter delegates for DOTween.To).
namespace DG.Tweening.Core {
    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T value);
}
