using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Very simple sprite animation. Attach to a sprite and specify a common prefix such as "idle" and it will cycle through them.
/// </summary>

[RequireComponent(typeof(UISprite))]
public class CustomSpriteAnimation : MonoBehaviour
{
	/// <summary>
	/// How many frames are contained within this animation?
	/// </summary>
	
	public int frames { get { return mSpriteNames.Count; } }

	public GameObject mGameObject;
	public string onComplete;

	// Delay in seconds between frames
	public float delay = 1;
	public float mDelay {get {return delay; } set {delay = value; } }



	
	/// <summary>
	/// Common prefix used by all the sprites used in the animation, such as "walk_".
	/// </summary>
	
	public string mPrefix = string.Empty;
	/// <summary>
	/// The sprite list is rebuilt only when the prefix actually changes.
	/// </summary>
	public string namePrefix { get { return mPrefix; } set
		{
			if (mPrefix != value)
			{
				mPrefix = value;
				RebuildSpriteList();
			}
		}
	}
	
	/// <summary>
	/// Whether the animation will loop or play only once.
	/// </summary>

	public bool mLoop = true;
	public bool loop { set {mLoop = value; } get {return mLoop;} }



	
	/// <summary>
	/// Is the animation playing right now?
	/// </summary>
	
	public bool isPlaying { get { return mActive; } }
	
	/// <summary>
	/// Set to 'true' when the animation is playing.
	/// </summary>
	
	bool mActive = true;
	
	/// <summary>
	/// All the sprites that will be iterated through.
	/// </summary>
	
	List<string> mSpriteNames = new List<string>();

	public bool setMakePixelPerfect = true;

	UIButton buttonComponent;
	
	UISprite mSprite;
	float mDelta = 0f;
	public int direction = 0; 
	int mIndex = 0;

	void Start () 
	{
		RebuildSpriteList();
		buttonComponent = gameObject.GetComponent<UIButton>();
	}
	
	
	void Update ()
	{
		// Nothing plays until playForward or playReverse sets a direction, because direction
		// starts at 0. Fewer than two frames never animates.
		if (mActive && mSpriteNames.Count > 1 && direction != 0)
		{
			mDelta += RealTime.deltaTime;
			
			if (delay <= mDelta)
			{
				// The overshoot carries over so timing does not drift: delay 0.1 and mDelta 0.13
				// leaves 0.03. A delay of 0 advances one frame per Update.
				mDelta = (delay > 0f) ? (mDelta - delay) : 0f;
				
				
				mIndex += direction;

				if (mIndex >= mSpriteNames.Count || mIndex < 0)
				{
					if (loop)
					{
						// Forward play wraps to the first frame, reverse play to the last.
						mIndex = mIndex > 0 ? 0 : mSpriteNames.Count - 1;

					}
					else
					{
						mActive = false;
					}
					
					// When looping, onComplete is sent on every wrap, not just once.
					if (mGameObject != null && onComplete != null)
					{
						mGameObject.SendMessage(onComplete);
					}
				}
				
				// When not looping, this keeps the index on the end frame it ran past.
				mIndex = Mathf.Clamp(mIndex, 0, mSpriteNames.Count - 1);
				
				
				mSprite.spriteName = mSpriteNames[mIndex];
				if(buttonComponent != null)
				{
					// Keeps the button's normal state showing the current frame.
					buttonComponent.normalSprite = mSpriteNames[mIndex];
				}


				if (setMakePixelPerfect)
				{
					mSprite.MakePixelPerfect();
				}	
			}
		}
	}

	public void playForward()
	{
		direction = 1;
		mActive = true;
	}

	public void playReverse()
	{
		direction = -1;
		mActive = true;
	}

	public void stop()
	{
		direction = 0;
		mActive = false;
	}
	
	/// <summary>
	/// Rebuild the sprite list after changing the sprite name.
	/// </summary>
	void RebuildSpriteList ()
	{
		// The lookup is lazy because the namePrefix setter can run this before Start.
		if (mSprite == null) mSprite = GetComponent<UISprite>();
		mSpriteNames.Clear();
		
		if (mSprite != null && mSprite.atlas != null)
		{
			List<UISpriteData> sprites = mSprite.atlas.spriteList;
			
			for (int i = 0, imax = sprites.Count; i < imax; ++i)
			{
				UISpriteData sprite = sprites[i];
				
				// An empty prefix takes every sprite in the atlas.
				if (string.IsNullOrEmpty(mPrefix) || sprite.name.StartsWith(mPrefix))
					mSpriteNames.Add(sprite.name);
			}
			// Frames play in sorted name order, so walk_1, walk_10, walk_2 play in that order. Pad
			// numbers with zeros.
			mSpriteNames.Sort();
		}
	}
	
	/// <summary>
	/// Reset the animation to the beginning.
	/// </summary>
	public void Reset ()
	{
		// Direction is left unchanged, so a stopped animation stays still after Reset.
		mActive = true;
		mIndex = 0;

		if (mSprite != null && mSpriteNames.Count > 0)
		{
			mSprite.spriteName = mSpriteNames[mIndex];
			mSprite.MakePixelPerfect();
		}
	}
}
