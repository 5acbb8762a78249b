using System.Collections.Generic;
using System.Xml;

/// <summary>
/// The resource list read from fileinfo.xml (the copy in persistent data, the one bundled in
/// StreamingAssets, or the remote one). One element per resource:
///
///   &lt;files&gt;
///     &lt;file name="ShopPanel" path="Prefabs/UI/ShopPanel.prefab" md5="0123abcd..." deleted="0"/&gt;
///   &lt;/files&gt;
///
/// name: the name the code asks for (UI, effect or audio name, or "SerializeData.txt");
/// path: the file path, relative to Resources for Resources.Load (".prefab" and ".mp3" are stripped
/// there), and the key by which a local and a remote list are compared; md5: the file's hash, a
/// changed hash means a newer file; deleted: "1" (or "true") when the file was removed in this
/// version. Missing attributes read as empty strings and "not deleted".
/// </summary>
public class XmlResourceList
{
	public class Item
	{
		public string Name;
		public string Path;
		public string Md5;
		public bool Deleted;
	}

	private List<Item> Items_ = new List<Item>();
	private Dictionary<string, Item> ItemsByName_ = new Dictionary<string, Item>();
	private Dictionary<string, Item> ItemsByPath_ = new Dictionary<string, Item>();

	public void ReadFromXml(string xmlText)
	{
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(xmlText);
		foreach (XmlNode node in doc.DocumentElement.SelectNodes("file"))
		{
			XmlElement element = (XmlElement)node;
			Item item = new Item();
			item.Name = element.GetAttribute("name");
			item.Path = element.GetAttribute("path");
			item.Md5 = element.GetAttribute("md5");
			string deleted = element.GetAttribute("deleted");
			item.Deleted = deleted == "1" || deleted.ToLower() == "true";
			Items_.Add(item);
			ItemsByName_[item.Name] = item;
			ItemsByPath_[item.Path] = item;
		}
	}

	public int GetCount()
	{
		return Items_.Count;
	}

	public Item[] GetAllItems()
	{
		return Items_.ToArray();
	}

	// Look-up by path, to compare a local entry with the remote one; null when absent.
	public Item GetItem(string path)
	{
		Item item;
		ItemsByPath_.TryGetValue(path, out item);
		return item;
	}

	// Look-up by the name the code asks for; null when absent.
	public Item GetItemByName(string name)
	{
		Item item;
		ItemsByName_.TryGetValue(name, out item);
		return item;
	}
}
