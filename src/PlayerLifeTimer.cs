using System;

/// <summary>
/// The countdown to the next life. Start is given the life count and when the life was taken, so a
/// saved timer resumes where it was.
/// </summary>
public class PlayerLifeTimer : ObservationSubject {
    public enum State {
        START,
        STOP
    }

    [Inject] public PlayerLife playerLife { get; set; }

    State state = State.STOP;
    int life;
    DateTime time;

    public void Start(int life, DateTime started) {
        state = State.START;
        this.life = life;
        time = started;
        Notify();
    }

    /// <summary>
    /// The countdown ran out: a life comes back, and below five lives the next countdown starts.
    /// </summary>
    public void Stop() {
        state = State.STOP;
        playerLife.Add(1);
        if (playerLife.GetCount() < PlayerLife.MAX) {
            Start(playerLife.GetCount(), DateTime.Now);
        }
    }

    public State GetState() {
        return state;
    }

    public int GetLife() {
        return life;
    }

    public DateTime GetTime() {
        return time;
    }
}
