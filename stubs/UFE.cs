// Stand-in for the UFE plug-in: its config, whose characters the host fills.
public class UFE
{
    public class Character { public string characterName; }
    public class Config { public Character[] characters; }

    public static Config config = new Config();
}
