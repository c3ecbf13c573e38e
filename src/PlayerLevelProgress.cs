public class PlayerLevelProgress {
}
