/*
 * Provides named virtual buttons and axes that outside code feeds through static setters and reads
 * with Input-style queries. Each button has two independent channels: Touch, set by SetTouch and
 * SetTouchUp, and TouchState, set by SetTouchState and SetTouchUpState. Update turns those held
 * flags into one-frame down, up and double-touch events, counts hold times, and derives each axis
 * from the buttons its keys name. Every static method goes through the instance set in Awake, so a
 * bTouch must be awake before any call.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class bTouch : MonoBehaviour
{
	[Serializable]
	public class AxisClass
	{
		public string Key;

		public string PositiveKey;

		public string NegativeKey;

		public float Value;

		public float ValueSmooth;

		public float ValueState;

		public float ValueSmoothState;

		/// <summary>
		/// Indexes into ArrayTouch of the axis's buttons; they stay -1 until Update finds a button
		/// whose Key matches.
		/// </summary>
		public int Positive = -1;

		public int Negative = -1;
	}

	[Serializable]
	public class tTouchClass
	{
		public string Key;

		/// <summary>
		/// Set by SetTouchUpState(key, true); it is consumed on the next state-channel release,
		/// which raises TouchUpState2 for that frame.
		/// </summary>
		public bool UpInState;

		public bool TouchDown;

		public bool Touch;

		public bool TouchState;

		public bool Touching;

		public bool TouchingState;

		public bool TouchUp;

		public bool TouchUpState;

		public bool TouchUpState2;

		public bool DoubleTouch;

		/// <summary>
		/// Time.time of the last Touch-channel release, used by the double-touch test.
		/// </summary>
		public float Time;

		public float TimeState;

		public float HoldTime;

		public float HoldTimeState;
	}

	/// <summary>
	/// Holds the last bTouch to run Awake; every static method reads it.
	/// </summary>
	private static bTouch instance;

	public float DoubleSpeed = 0.25f;

	public float SensitivityAxis = 0.25f;

	private List<tTouchClass> ArrayTouch = new List<tTouchClass>();

	private List<AxisClass> ArrayAxis = new List<AxisClass>();

	private void Awake()
	{
		instance = this;
	}

	private void Update()
	{
		// The one-frame flags are cleared first, so each is true only in the Update that follows
		// the change that raised it. TouchDown is raised by either channel, while each channel
		// keeps its own holding flag and hold time.
		for (int a = 0; a < ArrayTouch.Count; a++)
		{
			ArrayTouch[a].TouchDown = false;
			ArrayTouch[a].TouchUp = false;
			ArrayTouch[a].DoubleTouch = false;
			ArrayTouch[a].TouchUpState = false;
			ArrayTouch[a].TouchUpState2 = false;
			if (ArrayTouch[a].TouchState)
			{
				ArrayTouch[a].HoldTimeState += Time.deltaTime;
				if (!ArrayTouch[a].TouchingState)
				{
					ArrayTouch[a].TouchingState = true;
					ArrayTouch[a].TouchDown = true;
				}
			}
			else if (ArrayTouch[a].TouchingState)
			{
				ArrayTouch[a].TouchingState = false;
				ArrayTouch[a].TouchUpState = true;
				ArrayTouch[a].TimeState = Time.time;
				ArrayTouch[a].HoldTimeState = 0f;
				if (ArrayTouch[a].UpInState)
				{
					ArrayTouch[a].UpInState = false;
					ArrayTouch[a].TouchUpState2 = true;
				}
				// The test compares a state-channel release against the last Touch-channel
				// release. With DoubleSpeed 0.25, a Touch release at 10.0 and a state release at
				// 10.2 raise DoubleTouch.
				if (ArrayTouch[a].Time + DoubleSpeed > Time.time)
				{
					ArrayTouch[a].DoubleTouch = true;
				}
			}
			if (ArrayTouch[a].Touch)
			{
				ArrayTouch[a].HoldTime += Time.deltaTime;
				if (!ArrayTouch[a].Touching)
				{
					ArrayTouch[a].Touching = true;
					ArrayTouch[a].TouchDown = true;
				}
			}
			else if (ArrayTouch[a].Touching)
			{
				ArrayTouch[a].Touching = false;
				ArrayTouch[a].TouchUp = true;
				ArrayTouch[a].Time = Time.time;
				ArrayTouch[a].HoldTime = 0f;
			}
		}
        // Button indexes are resolved every frame, so an axis can be declared before its buttons
        // exist. Once found, an index is kept; it stays valid because ArrayTouch is only ever
        // appended to.
        for (int a = 0; a < ArrayAxis.Count; a++)
		{
            for (int b = 0; b < ArrayTouch.Count; b++)
			{
				if (ArrayAxis[a].Negative == -1 && ArrayAxis[a].NegativeKey == ArrayTouch[b].Key)
				{
					ArrayAxis[a].Negative = b;
				}
				if (ArrayAxis[a].Positive == -1 && ArrayAxis[a].PositiveKey == ArrayTouch[b].Key)
				{
					ArrayAxis[a].Positive = b;
				}
			}
		}
        for (int a = 0; a < ArrayAxis.Count; a++)
		{
			if (ArrayAxis[a].Negative != -1 && ArrayAxis[a].Positive != -1)
			{
				// Positive is checked after negative, so holding both buttons gives 1.1, and
				// releasing both gives 0.
				if (ArrayTouch[ArrayAxis[a].Negative].Touch)
				{
					ArrayAxis[a].Value = -1.1f;
				}
				if (ArrayTouch[ArrayAxis[a].Negative].TouchState)
				{
					ArrayAxis[a].ValueState = -1.1f;
				}
				if (ArrayTouch[ArrayAxis[a].Positive].Touch)
				{
					ArrayAxis[a].Value = 1.1f;
				}
				if (ArrayTouch[ArrayAxis[a].Positive].TouchState)
				{
					ArrayAxis[a].ValueState = 1.1f;
				}
				if (!ArrayTouch[ArrayAxis[a].Positive].Touch && !ArrayTouch[ArrayAxis[a].Negative].Touch)
				{
					ArrayAxis[a].Value = 0f;
				}
				if (!ArrayTouch[ArrayAxis[a].Positive].TouchState && !ArrayTouch[ArrayAxis[a].Negative].TouchState)
				{
					ArrayAxis[a].ValueState = 0f;
				}
			}
			else
			{
				// With only one side found, that side alone sets the value to its 1.1 or -1.1, or
				// to 0.
				if (ArrayAxis[a].Negative != -1)
				{
					if (ArrayTouch[ArrayAxis[a].Negative].Touch)
					{
						ArrayAxis[a].Value = -1.1f;
					}
					else
					{
						ArrayAxis[a].Value = 0f;
					}
					if (ArrayTouch[ArrayAxis[a].Negative].TouchState)
					{
						ArrayAxis[a].ValueState = -1.1f;
					}
					else
					{
						ArrayAxis[a].ValueState = 0f;
					}
				}
				if (ArrayAxis[a].Positive != -1)
				{
					if (ArrayTouch[ArrayAxis[a].Positive].Touch)
					{
						ArrayAxis[a].Value = 1.1f;
					}
					else
					{
						ArrayAxis[a].Value = 0f;
					}
					if (ArrayTouch[ArrayAxis[a].Positive].TouchState)
					{
						ArrayAxis[a].ValueState = 1.1f;
					}
					else
					{
						ArrayAxis[a].ValueState = 0f;
					}
				}
			}
			// Lerp uses the factor deltaTime / SensitivityAxis: at 60 fps and 0.25, each frame
			// closes about 6.7% of the gap. Because the raw target is 1.1, the smoothed value
			// reaches the clamp of exactly 1.
			ArrayAxis[a].ValueSmooth = Mathf.Clamp(Mathf.Lerp(ArrayAxis[a].ValueSmooth, ArrayAxis[a].Value, Time.deltaTime / SensitivityAxis), -1f, 1f);
			ArrayAxis[a].ValueSmoothState = Mathf.Clamp(Mathf.Lerp(ArrayAxis[a].ValueSmoothState, ArrayAxis[a].ValueState, Time.deltaTime / SensitivityAxis), -1f, 1f);
		}
	}

	/// <summary>
	/// An unknown key creates a button with both channels already down, so the first call also
	/// counts as a Touch press. A known key gets only its state channel set.
	/// </summary>
	public static void SetTouchState(string key)
	{
		int index = instance.GetKey(key);
		if (index == -1)
		{
			tTouchClass touch = new tTouchClass();
			touch.Key = key;
			touch.TouchState = true;
			touch.Touch = true;
			instance.ArrayTouch.Add(touch);
		}
		else
		{
			instance.ArrayTouch[index].TouchState = true;
		}
	}

	/// <summary>
	/// Works like SetTouchState, except that a known key gets only its Touch channel set.
	/// </summary>
	public static void SetTouch(string key)
	{
		int index = instance.GetKey(key);
		if (index == -1)
		{
			tTouchClass touch = new tTouchClass();
			touch.Key = key;
			touch.TouchState = true;
			touch.Touch = true;
			instance.ArrayTouch.Add(touch);
		}
		else
		{
			instance.ArrayTouch[index].Touch = true;
		}
	}

	/// <summary>
	/// The key must already exist through a set-down call; otherwise the index is -1 and is out of
	/// range.
	/// </summary>
	public static void SetTouchUpState(string key, bool UpInState)
	{
		int index = instance.GetKey(key);
		if (UpInState)
		{
			instance.ArrayTouch[index].UpInState = true;
		}
		instance.ArrayTouch[index].TouchState = false;
	}

	/// <summary>
	/// As with SetTouchUpState, the key must already exist.
	/// </summary>
	public static void SetTouchUp(string key)
	{
		int index = instance.GetKey(key);
		instance.ArrayTouch[index].Touch = false;
	}

	/// <summary>
	/// Adds a new axis on every call, even when Key is already in use; lookups then return the
	/// first axis with that key.
	/// </summary>
	public static void SetAxis(string negativeKey, string positiveKey, string key)
	{
		AxisClass item = new AxisClass
		{
			PositiveKey = positiveKey,
			NegativeKey = negativeKey,
			Key = key
		};
		instance.ArrayAxis.Add(item);
	}

	/// <summary>
	/// An unknown key reads as false. The getters below look the key up twice, scanning linearly
	/// each time.
	/// </summary>
	public static bool GetTouchDown(string key)
	{
		if (instance.GetKey(key) > -1 && instance.ArrayTouch[instance.GetKey(key)].TouchDown)
		{
			return true;
		}
		return false;
	}

	public static bool GetTouchUp(string key)
	{
		if (instance.GetKey(key) > -1 && instance.ArrayTouch[instance.GetKey(key)].TouchUp)
		{
			return true;
		}
		return false;
	}

	public static bool GetTouchUpState(string key)
	{
		if (instance.GetKey(key) > -1 && instance.ArrayTouch[instance.GetKey(key)].TouchUpState)
		{
			return true;
		}
		return false;
	}

	public static bool GetTouchUpState2(string key)
	{
		if (instance.GetKey(key) > -1 && instance.ArrayTouch[instance.GetKey(key)].TouchUpState2)
		{
			return true;
		}
		return false;
	}

	public static bool GetTouch(string key)
	{
		if (instance.GetKey(key) > -1 && instance.ArrayTouch[instance.GetKey(key)].Touch)
		{
			return true;
		}
		return false;
	}

	public static bool GetTouchState(string key)
	{
		if (instance.GetKey(key) > -1 && instance.ArrayTouch[instance.GetKey(key)].TouchState)
		{
			return true;
		}
		return false;
	}

	public static bool GetDoubleTouch(string key)
	{
		if (instance.GetKey(key) > -1 && instance.ArrayTouch[instance.GetKey(key)].DoubleTouch)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Counts up while the button is held and resets to 0 on release, so it reads 0 after release.
	/// </summary>
	public static float GetHoldTime(string key)
	{
		if (instance.GetKey(key) > -1)
		{
			return instance.ArrayTouch[instance.GetKey(key)].HoldTime;
		}
		return 0f;
	}

	public static float GetHoldTimeState(string key)
	{
		if (instance.GetKey(key) > -1)
		{
			return instance.ArrayTouch[instance.GetKey(key)].HoldTimeState;
		}
		return 0f;
	}

	/// <summary>
	/// Returns the smoothed value in [-1, 1]. GetAxisRaw returns the unsmoothed 1.1, -1.1 or 0, and
	/// the State variants read the state channel.
	/// </summary>
	public static float GetAxis(string keyAxis)
	{
		if (instance.GetKeyAxis(keyAxis) > -1)
		{
			return instance.ArrayAxis[instance.GetKeyAxis(keyAxis)].ValueSmooth;
		}
		return 0f;
	}

	public static float GetAxisState(string keyAxis)
	{
		if (instance.GetKeyAxis(keyAxis) > -1)
		{
			return instance.ArrayAxis[instance.GetKeyAxis(keyAxis)].ValueSmoothState;
		}
		return 0f;
	}

	public static float GetAxisRaw(string keyAxis)
	{
		if (instance.GetKeyAxis(keyAxis) > -1)
		{
			return instance.ArrayAxis[instance.GetKeyAxis(keyAxis)].Value;
		}
		return 0f;
	}

	public static float GetAxisRawState(string keyAxis)
	{
		if (instance.GetKeyAxis(keyAxis) > -1)
		{
			return instance.ArrayAxis[instance.GetKeyAxis(keyAxis)].ValueState;
		}
		return 0f;
	}

	/// <summary>
	/// Returns the first match or -1. Keys are unique because the setters add a button only when
	/// this lookup fails.
	/// </summary>
	private int GetKey(string key)
	{
        for (int a = 0; a < ArrayTouch.Count; a++)
		{
			if (ArrayTouch[a].Key == key)
			{
				return a;
			}
		}
		return -1;
	}

	private int GetKeyAxis(string keyAxis)
	{
        for (int a = 0; a < ArrayAxis.Count; a++)
		{
			if (ArrayAxis[a].Key == keyAxis)
			{
				return a;
			}
		}
		return -1;
	}
}
