namespace tk2dRuntime
{
	/// <summary>This interface is implemented by Sprite and TextMesh, to allow them to 
	/// initiate SpriteCollection rebuild via editor scripts.</summary>
	public interface ISpriteCollectionForceBuild {
		/// <summary>
		/// Lets editor scripts check which collection an object uses before calling ForceBuild.
		/// </summary>
		bool UsesSpriteCollection(tk2dSpriteCollectionData spriteCollection);
		void ForceBuild();
	}
}
