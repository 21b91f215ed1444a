// Stand-in for the native AudioCenter plug-in: there is no sound device here. loadSound gives each
// name its own id from 1 (id 0 names no sound); playSound keeps which ids were played.
using System.Collections.Generic;

public static class AudioCenter
{
    static readonly Dictionary<string, int> ids = new Dictionary<string, int>();
    public static readonly List<int> played = new List<int>();

    public static int loadSound(string name)
    {
        if (!ids.TryGetValue(name, out var id)) ids[name] = id = ids.Count + 1;
        return id;
    }

    public static void playSound(int id) => played.Add(id);
}
