/// <summary>
/// A saved design: SAVED_DESIGNS/userName_indexName.xml with its thumbnail.
/// </summary>
public class SaveItem {

	public int indexName;
	public string userName;
}
