/*
 * Dungeon option pair, moveSpeed and RootSearch, stored as a data contract and both set to true by
 * ResetValue.
 */
using CoreSystem;

[System.Runtime.Serialization.DataContract]
public class DungeonOptionDataSet : IOptionDataSetBase {
	[System.Runtime.Serialization.DataMember] public bool moveSpeed;
	[System.Runtime.Serialization.DataMember] public bool RootSearch;

    public DungeonOptionDataSet() {
		ResetValue();
    }
	
	public void ResetValue() {
		moveSpeed = true;
		RootSearch = true;
	}
}
