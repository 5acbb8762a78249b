using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;

/// <summary>
/// Writes the two protobuf data files of the game from their readable JSON source beside them:
/// SerializeData.json -> SerializeData.txt (pb.CfgReferenceManager, the config tables) and
/// MessFiles.json -> MessFiles.txt (pb.BlokusEditorFiles, the board layouts of the PvE stages).
/// The JSON uses the pb classes' property names; a name the class lacks is an error.
/// Usage: dotnet run --project tools/DataPack [folder, default src/StreamingAssets]
/// </summary>
static class Program
{
    static void Main(string[] args)
    {
        string folder = args.Length > 0 ? args[0] : Path.Combine("src", "StreamingAssets");
        Pack<pb.CfgReferenceManager>(folder, "SerializeData");
        Pack<pb.BlokusEditorFiles>(folder, "MessFiles");
    }

    static void Pack<T>(string folder, string name)
    {
        JsonSerializerOptions options = new JsonSerializerOptions
        {
            PreferredObjectCreationHandling = JsonObjectCreationHandling.Populate,
            UnmappedMemberHandling = JsonUnmappedMemberHandling.Disallow,
            ReadCommentHandling = JsonCommentHandling.Skip,
        };
        T data = JsonSerializer.Deserialize<T>(File.ReadAllText(Path.Combine(folder, name + ".json")), options);
        using (FileStream file = File.Create(Path.Combine(folder, name + ".txt")))
        {
            ProtoBuf.Serializer.Serialize(file, data);
        }
        System.Console.WriteLine("wrote " + Path.Combine(folder, name + ".txt"));
    }
}
