// Stand-in for the downloaded update installer: UpdateCheckDialog starts it after the download.
class Update
{
    static void Main()
    {
        System.Console.WriteLine("PuttVis3D update stand-in: the real installer would run here.");
    }
}
