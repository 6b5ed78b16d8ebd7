using Xunit;
public class SmokeTests { [Fact] public void Runs() { Assert.Equal("ItemClientData", TableDataManager.GetClassName("item_client")); } }
