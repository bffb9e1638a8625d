public static class Hello
{
    public static string Greet(string name) { return "Hello, " + name; }
}
