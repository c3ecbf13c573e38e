/*
 * Declares Token, an empty class in the tutorial namespace, with no members.
 */
namespace _3match.scripts.tutorial {
    public class Token {
    }
}
