public enum ActionType {
    NONE
}
