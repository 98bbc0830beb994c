namespace GameData
{
	/// <summary>
	/// It's used to activition of LSPartChangeData;when it's value is PartType_Other,mean it has be changed by condition;
	/// </summary>
	public enum PartChangeType{
		/// <summary>
		/// The summary mentions PartType_Other, but no member by that name exists here.
		/// </summary>
		ChangeType_Link,
		ChangeType_Skin,
		ChangeType_Texture,
		ChangeType_Color,//The Color of model
	}
}
