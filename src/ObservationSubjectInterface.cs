public interface ObservationSubjectInterface {
    void Attach(ObserverInterface observer);
    void Detach(ObserverInterface observer);
}
