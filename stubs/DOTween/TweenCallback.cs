// Stand-in for DOTween (DG.Tweening.TweenCallback).
namespace DG.Tweening {
    public delegate void TweenCallback();
}
