/*
 * Holds an id and a name behind public read-only properties. The constructor passes both values,
 * along with the new instance, to an interpreted routine.
 */
using System.IO;

internal sealed class ItemInfo
{
	private int id;

	private string name;

	public int ID
	{
		get
		{
			return this.id;
		}
		private set
		{
			this.id = value;
		}
	}

	public string Name
	{
		get
		{
			return this.name;
		}
		private set
		{
			this.name = value;
		}
	}

	public ItemInfo(int id, string name)
	{
		this.Initialize(id, name);
	}

	private void Initialize(int id, string name)
	{
		object[] args = new object[]
		{
			this,
			id,
			name
		};
		MethodInterpreter engine = ResourceHost.GetEngine();
		Stream stream = ResourceHost.GetResourceStream();
		engine.Execute(stream, "7C(b,gtgiE", args);
	}
}
