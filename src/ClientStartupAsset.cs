/*
 * A StartupAsset whose BeforeInit runs the base step first, then LuaHubClient.Init.
 */
using Valvalor.LuaLib;
public class ClientStartupAsset : StartupAsset
{
	public override void BeforeInit()
	{
		base.BeforeInit();
		LuaHubClient.Init();
	}
}
