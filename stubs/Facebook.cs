// Stand-in for the Facebook SDK's share call (Facebook.Unity.FB.ShareLink): it keeps what was shared.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
	public static class FB
	{
		public static readonly List<string> shared = new List<string>();

		public static void ShareLink(Uri contentURL, string contentTitle, string contentDescription)
		{
			shared.Add(contentTitle + ": " + contentDescription + " " + contentURL);
			Debug.Log("FB share: " + shared[shared.Count - 1]);
		}
	}
}
