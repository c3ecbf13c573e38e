// Stand-in for DOTween (DG.Tweening.Ease): the curve names the code sets; every tween here runs linear.
namespace DG.Tweening {
    public enum Ease {
        InBack,
        OutBack,
        InOutBack
    }
}
