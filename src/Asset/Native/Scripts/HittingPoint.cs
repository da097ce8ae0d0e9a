//using Derby.AppDefine;
using MaGuPacketLib.Enum;
using System.Collections;
using UnityEngine;

public class HittingPoint : UnityBehaviour
{
	/// <summary>
	/// Cached in Awake; this field hides Component.transform, so every position write here goes
	/// through it.
	/// </summary>
	private Transform transform;

	private float _width;

	private float _height;

	private eHitZoneType type = eHitZoneType.HIT_ZONE_POWER_CENTER;

	private Vector3 scrSpace = Vector3.zero;

	private Vector3 offset = Vector3.zero;

	private Vector3 curScreenSpace = Vector3.zero;

	private Vector3 curPosition = Vector3.zero;

	public void Awake()
	{
		this.transform = base.GetComponent<Transform>();
	}

	/// <summary>
	/// Runs as a coroutine. Unity starts it on a press over the collider, and it follows the drag
	/// each frame until the left button is released. Nothing happens under auto focus.
	/// </summary>
	private IEnumerator OnMouseDown()
	{
		if (UnitySingleton<DerbyDataManager>.Instance.GetDerbyGameInfo.isAutoFocus)
		{
			yield break;
		}
		this.scrSpace = Camera.main.WorldToScreenPoint(this.transform.position);
		// Offset between the object and the cursor at the object's screen depth, taken once at
		// press so the drag is relative and the point does not jump to the cursor.
		this.offset = this.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, this.scrSpace.z));
		while (Input.GetMouseButton(0))
		{
			this.curScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, this.scrSpace.z);
			this.curPosition = Camera.main.ScreenToWorldPoint(this.curScreenSpace) + this.offset;
			// The cursor-derived position, not the snapped transform, is classified each frame, so
			// snapping does not feed back into the drag.
			this.SetHitzonePoint(this.curPosition);
			yield return null;
		}
		yield break;
	}

	public void SetInfo(float width, float height)
	{
		this._width = width;
		this._height = height;
	}

	public void Update()
	{
	}

	private void SetHitZoneLocation(eHitZoneType hit_zone)
	{
		// Anchors are x in {-w/2, 0, w/2} and y in {-h/2, 0, h/2}, written as a world position.
		// With width 2 and height 3, UP_LEFT lands at (-1, 1.5, 0). Before SetInfo both sizes are
		// 0 and every zone maps to the origin; a zone not in the switch also gets the origin.
		float num = -1f * (this._width / 2f) + 0f;
		float num2 = this._width / 2f;
		float num3 = -1f * (this._height / 2f) + 0f;
		float num4 = this._height / 2f;
		float num5 = 0f;
		float num6 = 0f;
		switch (hit_zone)
		{
		case eHitZoneType.HIT_ZONE_POWER_LEFT:
		case eHitZoneType.HIT_ZONE_POWER_UP_LEFT:
		case eHitZoneType.HIT_ZONE_POWER_DOWN_LEFT:
			num5 = num;
			if (hit_zone == eHitZoneType.HIT_ZONE_POWER_UP_LEFT)
			{
				num6 = num4;
			}
			else if (hit_zone == eHitZoneType.HIT_ZONE_POWER_DOWN_LEFT)
			{
				num6 = num3;
			}
			else
			{
				num6 = 0f;
			}
			break;
		case eHitZoneType.HIT_ZONE_POWER_CENTER:
		case eHitZoneType.HIT_ZONE_POWER_UP:
		case eHitZoneType.HIT_ZONE_POWER_DOWN:
		{
			num5 = 0f;
			if (hit_zone == eHitZoneType.HIT_ZONE_POWER_UP)
			{
				num6 = num4;
			}
			else if (hit_zone == eHitZoneType.HIT_ZONE_POWER_DOWN)
			{
				num6 = num3;
			}
			else
			{
				num6 = 0f;
			}
			break;
		}
		case eHitZoneType.HIT_ZONE_POWER_RIGHT:
		case eHitZoneType.HIT_ZONE_POWER_UP_RIGHT:
		case eHitZoneType.HIT_ZONE_POWER_DOWN_RIGHT:
			num5 = num2;
			if (hit_zone == eHitZoneType.HIT_ZONE_POWER_UP_RIGHT)
			{
				num6 = num4;
			}
			else if (hit_zone == eHitZoneType.HIT_ZONE_POWER_DOWN_RIGHT)
			{
				num6 = num3;
			}
			else
			{
				num6 = 0f;
			}
			break;
		}
		this.transform.position = new Vector3(num5, num6, 0f);
	}

	public void SetHitzonePoint(Vector3 pos)
	{
		// Splits the plane into a 3x3 grid: columns at half of SZONE_X1 and SZONE_X2, rows at the
		// power band edges moved inward by Y_OFFSET. Values exactly on a boundary fall into the
		// middle row or column.
		if (pos.x > DerbyFuncs.SZONE_X2 * 0.5f)
		{
			if (pos.y > DerbyFuncs.HITZONE_POWER_Y2 - DerbyFuncs.Y_OFFSET)
			{
				this.type = eHitZoneType.HIT_ZONE_POWER_UP_RIGHT;
			}
			else if (pos.y < DerbyFuncs.HITZONE_POWER_Y1 + DerbyFuncs.Y_OFFSET)
			{
				this.type = eHitZoneType.HIT_ZONE_POWER_DOWN_RIGHT;
			}
			else
			{
				this.type = eHitZoneType.HIT_ZONE_POWER_RIGHT;
			}
		}
		else if (pos.x < DerbyFuncs.SZONE_X1 * 0.5f)
		{
			if (pos.y > DerbyFuncs.HITZONE_POWER_Y2 - DerbyFuncs.Y_OFFSET)
			{
				this.type = eHitZoneType.HIT_ZONE_POWER_UP_LEFT;
			}
			else if (pos.y < DerbyFuncs.HITZONE_POWER_Y1 + DerbyFuncs.Y_OFFSET)
			{
				this.type = eHitZoneType.HIT_ZONE_POWER_DOWN_LEFT;
			}
			else
			{
				this.type = eHitZoneType.HIT_ZONE_POWER_LEFT;
			}
		}
		else if (pos.y > DerbyFuncs.HITZONE_POWER_Y2 - DerbyFuncs.Y_OFFSET)
		{
			this.type = eHitZoneType.HIT_ZONE_POWER_UP;
		}
		else if (pos.y < DerbyFuncs.HITZONE_POWER_Y1 + DerbyFuncs.Y_OFFSET)
		{
			this.type = eHitZoneType.HIT_ZONE_POWER_DOWN;
		}
		else
		{
			this.type = eHitZoneType.HIT_ZONE_POWER_CENTER;
		}
		// The point snaps to the zone's anchor, and the chosen zone is stored in DerbyDataManager.
		this.SetHitZoneLocation(this.type);
		UnitySingleton<DerbyDataManager>.Instance.SetHitZoneType(this.type);
	}
}
