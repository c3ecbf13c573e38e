public class FacebookManager {
}
