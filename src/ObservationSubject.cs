using System.Collections.Generic;

/// <summary>
/// Keeps the observers and notifies them; a new observer is told the current state at once.
/// </summary>
public abstract class ObservationSubject : ObservationSubjectInterface {
    readonly List<ObserverInterface> observers = new List<ObserverInterface>();

    public void Attach(ObserverInterface observer) {
        observers.Add(observer);
        observer.Update(this);
    }

    public void Detach(ObserverInterface observer) {
        observers.Remove(observer);
    }

    protected void Notify() {
        foreach (ObserverInterface observer in observers) {
            observer.Update(this);
        }
    }
}
