/// <summary>
/// Holds a fixed id and name pair whose text form is the name.
/// </summary>
public class myComboBoxItem
{
	private uint m_id;
	private string m_name = "";

	public myComboBoxItem(uint id, string name)
	{
		m_id = id;
		m_name = name;
	}
	public uint Id { get { return m_id; } }
	public string Name { get { return m_name; }}


	/// <summary>
	/// List controls that render items through ToString show this name, not the type name.
	/// </summary>
	override public string ToString()
	{
		return m_name;
	}
}
