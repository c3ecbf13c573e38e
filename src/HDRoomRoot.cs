using HyperCasual.Player;
using HyperCasual.Start;
using strange.extensions.context.impl;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The room scene's context view: creates the context, runs the start command and shows the room's
/// offer marks.
/// </summary>
public class HDRoomRoot : ContextView {
    public const int NO_VARIANT = -1;
    private const string INFINITE_LIFE_TIMER = "infinite-life-expired";

    public static HDRoomRoot instance;

    [SerializeField] private GameObject gInfiniteLife;
    [SerializeField] private GameObject gSpecialPack;

    private void Awake() {
        instance = this;
        context = new HDContext(this);
    }

    private void Start() {
        CheckInfiniteLifeEx();
        CheckAndShowSP();
        ((HDContext)context).injectionBinder.GetInstance<StartCommand>().Execute();
    }

    public void CheckInfiniteLifeEx() {
        gInfiniteLife.SetActive(TimerUtils.IsTimerRunning(INFINITE_LIFE_TIMER));
    }

    public void CheckAndShowSP() {
        gSpecialPack.SetActive(Player.GetSPStatus() != 1);
    }

    public void Restart() {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
