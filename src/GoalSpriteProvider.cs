public class GoalSpriteProvider {
}
