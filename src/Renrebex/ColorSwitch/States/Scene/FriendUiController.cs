/*
 * Shows a friend's avatar on a level marker. SetData starts loading the first friend's image and
 * rotates the indicator according to the display level. The loader's callbacks either apply the
 * texture or raise an error flag. OnPreUpdate then acts on the flags, showing the indicator once a
 * texture is present and hiding it after an error.
 */
using System.Collections.Generic;
using UnityEngine;
using Renrebex.UI;
using Renrebex.ColorSwitch.Social;
using Renrebex.Logic;

namespace Renrebex.ColorSwitch.States.Scene
{
public class FriendUiController : BucketUpdateBehaviour 
{
	[SerializeField]
	GameObject FriendIndicator = null;

	[SerializeField]
	CommonImageLoader CommonImageLoader = null;

	[SerializeField]
	public int[] IndicatorRotationIndex;

	/// <summary>
	/// Set by SetData and cleared by Reset or by OnPreUpdate once the image has a texture.
	/// </summary>
	bool LoadingFriendImage = false;
	bool ShouldDeactivateFriendObject = false;

	public void Reset()
	{		
		FriendIndicator.SetActive(false);
		LoadingFriendImage = false;
	}

	public void SetData(bool isMe, List<CsSocialUser> friends, int displayLevel)
	{
		bool haveFriends = friends != null && friends.Count > 0;
		if (haveFriends)
		{			
			LoadingFriendImage = true;
			CommonImageLoader.Load(friends[0].SocialFriend.ImageUrl,
				new System.Action<CachedImage>(OnTextureDownloaded), 
				new System.Action<CachedImage, CachedImage.DownloadStatus>(OnTextureErrorLoading));
		}
			
		// displayLevel counts from 1, so level 1 reads entry 0. A level beyond the array's end
		// leaves the current rotation as it is.
		if(displayLevel - 1 < IndicatorRotationIndex.Length)
		{
			int rotation = IndicatorRotationIndex[displayLevel - 1];
			Vector3 friendAngle = FriendIndicator.transform.localEulerAngles;
			friendAngle.z = rotation;
			FriendIndicator.transform.localEulerAngles = friendAngle;

			Vector3 friendImageAngle = CommonImageLoader.transform.localEulerAngles;
			// The image is turned by the opposite angle. For example, an indicator at 30 gives the
			// image -30.
			friendImageAngle.z = -rotation;
			CommonImageLoader.transform.localEulerAngles = friendImageAngle;
		}
	}

	void OnTextureErrorLoading(CachedImage cachedImage, CachedImage.DownloadStatus downloadStatus)
	{		
		// This only records the failure. OnPreUpdate hides the indicator on its next run.
		ShouldDeactivateFriendObject = true;
	}
		

	void OnTextureDownloaded(CachedImage cachedImage)
	{
		CommonImageLoader.SetTextureFromCachedImage(cachedImage.Texture);		
	}

	override public void OnPreUpdate(float deltaTime)
	{
		base.OnPreUpdate(deltaTime);

		// The indicator is shown only after the loader's image actually holds a texture, so it
		// never appears empty.
		if(LoadingFriendImage && CommonImageLoader.GetImage().texture != null)
		{
			LoadingFriendImage = false;
			FriendIndicator.SetActive(true);
		}

		// This check runs after the success check, so if both flags are set in the same update the
		// indicator ends up hidden.
		if(ShouldDeactivateFriendObject)
		{
			ShouldDeactivateFriendObject = false;
			FriendIndicator.SetActive(false);
		}
	}		
}
}
