/*
 * Names four tutorial action kinds: swap, tap, either, or notification.
 */
namespace _3match.scripts.tutorial {
    public enum TutorialActionType {
        SWAP_ELEMENT,
        TAP_ELEMENT,
        TAP_OR_SWAP_ELEMENT,
        NOTIFICATION
    }
}
