/*
 * Plain data holders: a Token marks a span by start and end with a type defaulting to tokenError,
 * ErrorInfo pairs a token with a message and an extra number, and Phaser has no members.
 */
namespace TordeRix.Json
{
    public class Token
    {
        public TokenType type = TokenType.tokenError;

        public int start;

        public int end;

        public Token()
        {
        }

        public Token Clone()
        {
            Token t = new Token();
            t.type = type;
            t.start = start;
            t.end = end;
            return t;
        }
    }

    public class ErrorInfo
    {
        public Token token;
        public string message;
        public int extra;

        public ErrorInfo()
        {
        }
    }

    public class Phaser
    {
        public Phaser()
        {
        }
    }
}
