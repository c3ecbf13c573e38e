public interface ObserverInterface {
    void Update(ObservationSubjectInterface theChangedSubject);
}
