/// <summary>
/// Remote config: the credits of the seven store products, CHIP1 to CHIP7. The server's
/// config_N.txt is merged over the defaults and saved.
/// </summary>
public class RemoteConfig : O2213
{
	public RemoteConfig()
	{
	}

	public long getChip1Credits() { return O2227("CHIP1"); }
	public long getChip2Credits() { return O2227("CHIP2"); }
	public long getChip3Credits() { return O2227("CHIP3"); }
	public long getChip4Credits() { return O2227("CHIP4"); }
	public long getChip5Credits() { return O2227("CHIP5"); }
	public long getChip6Credits() { return O2227("CHIP6"); }
	public long getChip7Credits() { return O2227("CHIP7"); }

	/// <summary>
	/// Defaults rise with the price of the product.
	/// </summary>
	public override void setAllDefaultValues()
	{
		O2224("CHIP1", 100);
		O2224("CHIP2", 1000);
		O2224("CHIP3", 3000);
		O2224("CHIP4", 10000);
		O2224("CHIP5", 25000);
		O2224("CHIP6", 60000);
		O2224("CHIP7", 120000);
	}
}
