// Stand-in for the 2D Toolkit plug-in (tk2d): sprites that keep their colour, sprite and sorting order, and the tk2d camera; no rendering.
using System.Collections.Generic;
using UnityEngine;

// The sprite shown, as the host or a test can read it (sprite.CurrentSprite.name).
public class tk2dSpriteDefinition
{
	public string name;
}

public class tk2dBaseSprite : MonoBehaviour
{
	// Every sprite name ever set gets its own id, the same for all sprites; 0 is "no name given".
	static readonly List<string> spriteNames = new List<string> { null };

	public Color color = new Color(1f, 1f, 1f, 1f);
	public int spriteId;

	public int SortingOrder { get; set; }

	public tk2dSpriteDefinition CurrentSprite
	{
		get
		{
			if (spriteId <= 0 || spriteId >= spriteNames.Count)
			{
				return null;
			}
			tk2dSpriteDefinition definition = new tk2dSpriteDefinition();
			definition.name = spriteNames[spriteId];
			return definition;
		}
	}

	public void SetSprite(string name)
	{
		int id = spriteNames.IndexOf(name);
		if (id <= 0)
		{
			spriteNames.Add(name);
			id = spriteNames.Count - 1;
		}
		spriteId = id;
	}
}

public class tk2dSprite : tk2dBaseSprite
{
}

public class tk2dClippedSprite : tk2dBaseSprite
{
	// The top-right corner of the shown part, 0..1 of the sprite; (1, 1) is the whole sprite.
	public Vector2 clipTopRight = new Vector2(1f, 1f);
}

public class tk2dCameraSettings
{
	readonly tk2dCamera owner;
	// The size the book's camera is at when not zoomed (CameraController resets it to 768).
	float size = 768f;

	internal tk2dCameraSettings(tk2dCamera owner)
	{
		this.owner = owner;
	}

	public float orthographicSize
	{
		get { return size; }
		set
		{
			size = value;
			owner.ApplyToCamera();
		}
	}
}

// Drives the Camera on its GameObject: its orthographicSize is CameraSettings.orthographicSize / ZoomFactor,
// applied as soon as either is set (and at Awake), so rays cast the same frame see the new zoom.
public class tk2dCamera : MonoBehaviour
{
	tk2dCameraSettings cameraSettings;
	float zoomFactor = 1f;

	public tk2dCameraSettings CameraSettings
	{
		get
		{
			if (cameraSettings == null)
			{
				cameraSettings = new tk2dCameraSettings(this);
			}
			return cameraSettings;
		}
	}

	public float ZoomFactor
	{
		get { return zoomFactor; }
	}

	void Awake()
	{
		ApplyToCamera();
	}

	internal void ApplyToCamera()
	{
		Camera camera = GetComponent<Camera>();
		if (camera != null)
		{
			camera.orthographicSize = CameraSettings.orthographicSize / zoomFactor;
		}
	}
}
