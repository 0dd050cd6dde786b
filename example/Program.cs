// The host's part: builds the match scene in code and runs frames (written in issue 6).
public static class Program
{
    public static int Main(string[] args)
    {
        return 0;
    }
}
