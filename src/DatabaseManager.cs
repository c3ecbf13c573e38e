public class DatabaseManager {
}
