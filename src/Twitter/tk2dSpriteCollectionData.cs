using System.Security.Cryptography;

using UnityEngine;

namespace Twitter
{
    /// <summary>
    /// Each callback gets a success flag, and the first two also get the response.
    /// </summary>
    public delegate void RequestTokenCallback(bool success, RequestTokenResponse response);
    public delegate void AccessTokenCallback(bool success, AccessTokenResponse response);
    public delegate void PostTweetCallback(bool success);
} // Twitter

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
