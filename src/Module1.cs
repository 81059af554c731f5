/*
 * Stand-in for the routine that hides the program's own strings: it decodes nothing and hands
 * back its first argument as it is.
 */
public static class Module1
{
    public static string SERT(string text, int key) => text;
}
