public class LevelLogService {
}
