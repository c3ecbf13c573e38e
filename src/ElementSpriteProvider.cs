public class ElementSpriteProvider {
}
