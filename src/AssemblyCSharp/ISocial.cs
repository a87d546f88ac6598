/*
 * Contract for social features: a string-to-string friends map, posting text, and inviting by id,
 * returning ints.
 */
using System;
using ChartboostSDK;
using NativeDialogModes;
using AssemblyCSharp;
using System.Collections.Generic;

namespace AssemblyCSharp
{
	public interface ISocial
	{
		Dictionary<string,string> getTopFriendsList();
		int postOnFacebook(string text);
		int inviteFriends(String id,String text);
		
	}
}
