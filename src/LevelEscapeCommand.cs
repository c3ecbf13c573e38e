public class LevelEscapeCommand {
}
