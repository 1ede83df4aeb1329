/// <summary>
/// Remote config: the credits of the seven store products, CHIP1 to CHIP7. The server's
/// config_N.txt is merged over the defaults and saved.
/// </summary>
public class RemoteConfig : SimpleFile
{
	public RemoteConfig()
	{
	}

	public long getChip1Credits() { return getLong("CHIP1"); }
	public long getChip2Credits() { return getLong("CHIP2"); }
	public long getChip3Credits() { return getLong("CHIP3"); }
	public long getChip4Credits() { return getLong("CHIP4"); }
	public long getChip5Credits() { return getLong("CHIP5"); }
	public long getChip6Credits() { return getLong("CHIP6"); }
	public long getChip7Credits() { return getLong("CHIP7"); }

	/// <summary>
	/// Defaults rise with the price of the product.
	/// </summary>
	public override void setAllDefaultValues()
	{
		setLong("CHIP1", 100);
		setLong("CHIP2", 1000);
		setLong("CHIP3", 3000);
		setLong("CHIP4", 10000);
		setLong("CHIP5", 25000);
		setLong("CHIP6", 60000);
		setLong("CHIP7", 120000);
	}
}
