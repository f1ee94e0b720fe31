using System.Security.Cryptography;

using UnityEngine;

namespace Twitter
{
    /// <summary>
    /// Each callback reports success, and the token callbacks also pass the parsed response.
    /// </summary>
    public delegate void RequestTokenCallback(bool success, RequestTokenResponse response);
    public delegate void AccessTokenCallback(bool success, AccessTokenResponse response);
    public delegate void PostTweetCallback(bool success);
} // Twitter
