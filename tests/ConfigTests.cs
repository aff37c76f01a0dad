using Xunit;

public class ConfigTests : GameTest {
	[Fact]
	public void ReadsTheShippedConfigAndSkipsRowsThatDoNotParse() {
		Assert.Equal(30, GlobalData.GetCurrentBonusConfig().Duration);

		UseConfig("Level,MinCoin\n1,6,9,2,4,2,40\n2,x,10,2,4,3,45\n3,8,11,3,5,3,50\n");
		Assert.Equal(40, GlobalData.GetCurrentBonusConfig().Duration);
		Assert.Contains("No Version found", log.ToString());
		Assert.Contains("Invalid level config row: [2, x,", log.ToString());
		GlobalData.SetCurrentBonusLevel();
		GlobalData.SetCurrentBonusLevel();
		Assert.Equal(50, GlobalData.GetCurrentBonusConfig().Duration);
		GlobalData.SetCurrentBonusLevel();
		Assert.Equal(40, GlobalData.GetCurrentBonusConfig().Duration);
	}
}
