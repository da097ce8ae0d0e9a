/*
 * Defines the value types and math helpers for ball flight: a hit judgement record, simple 3D and
 * 2D float vectors with component-wise operators, and static functions for lengths, normalizing,
 * dot and cross products, and angles in the x–z plane. BallMath and BallUtil work on these vectors
 * and take pi from BallFunc.
 */
using System;
using BallFuncs;

namespace BallFuncs {
	public struct HIT_JUDGEMENT_RESULT
	{
		public float verticalAngle;
		public float ballSpeed;
		public float horizontalAngle;
		public eAccuration accuration;

		public void Clear()
		{
			this.verticalAngle = 0.0f;
			this.ballSpeed = 0.0f;
			this.horizontalAngle = 0.0f;
			// The reset value for accuration is ACCURATION_TOO_FAST, not a zero or neutral value.
			this.accuration = eAccuration.ACCURATION_TOO_FAST;
		}
	};

	public struct vector3
	{
		public float x;
		public float y;
		public float z;
		public vector3( float tempx, float tempy, float tempz )
		{
			this.x = tempx;
			this.y = tempy;
			this.z = tempz;
		}
		public void Init(float xx, float yy, float zz)
		{
			this.x = xx;
			this.y = yy;
			this.z = zz;
		}
		public void Zero()
		{
			this.Init(0.0f, 0.0f, 0.0f);
		}
		public static vector3 operator+( vector3 v1, vector3 v2 )
		{
			return new vector3(v1.x+v2.x, v1.y+v2.y, v1.z+v2.z);
		}

		public static vector3 operator-( vector3 v1, vector3 v2 )
		{
			return new vector3(v1.x-v2.x, v1.y-v2.y, v1.z-v2.z);
		}

		/// <summary>
		/// This is a component-wise product, not a dot or cross product; Vec3Dot and Vec3Cross
		/// compute those.
		/// </summary>
		public static vector3 operator*( vector3 v1, vector3 v2 )
		{
			return new vector3(v1.x*v2.x, v1.y*v2.y, v1.z*v2.z);
		}

		public static vector3 operator*( vector3 v1, float val )
		{
			return new vector3(v1.x*val, v1.y*val, v1.z*val);
		}
	};

	public struct vector2
	{
		public float x;
		public float y;
		public vector2( float _x, float _y )
		{
			this.x = _x;
			this.y = _y;
		}
		public float length()
		{
			return (float)System.Math.Sqrt(((x*x) + (y*y)));
		}
	};

	public static class BallMath 
	{
		/// <summary>
		/// Returns a heading in radians about the y axis, measured from -z: -z gives 0 and +z gives
		/// pi. On the exact +x axis it returns 1.5*pi, while nearby +x directions give values near
		/// -pi/2, the same heading modulo 2*pi. dir should be unit length, since Acos takes the raw
		/// dot product.
		/// </summary>
		public static float CalcAngleFromVec( vector3 dir )
		{
			if( System.Math.Abs(dir.x) < float.Epsilon )
			{
				if( 0.0f < dir.z )
				{
					return BallFunc.PI;
				}
				else
				{
					return 0.0f;
				}
			}
			else if( System.Math.Abs(dir.z) < float.Epsilon )
			{
				if( 0.0f < dir.x )
				{
					return BallFunc.PI*1.5f;
				}
				else
				{
					return BallFunc.PI*0.5f;
				}
			}

			vector3 tempV = new vector3(0.0f,0.0f,-1.0f);
			// The dot product with (0,0,-1) equals -dir.z. The sign is flipped for positive x, so
			// headings toward +x come out negative.
			return ( 0.0f < dir.x ) ?
				(-1.0f) * (float)System.Math.Acos(Vec3Dot( ref tempV, ref dir )) : (float)System.Math.Acos(Vec3Dot( ref tempV, ref dir ));
		}

		public static float GetLength(float x, float y)
		{
			return (float)System.Math.Sqrt(((x*x) + (y*y)));
		}

		public static float Vec2Length( vector2 pV )
		{
			return (float)System.Math.Sqrt(((pV.x*pV.x) + (pV.y*pV.y)));
		}
		public static float Vec2Length( ref vector2 pV )
		{
			return (float)System.Math.Sqrt(((pV.x*pV.x) + (pV.y*pV.y)));
		}

		public static float Vec3Length( vector3 pV )
		{
			return (float)System.Math.Sqrt(((pV.x*pV.x) + (pV.y*pV.y) + (pV.z*pV.z)));
		}
		public static float Vec3Length( ref vector3 pV )
		{
			return (float)System.Math.Sqrt(((pV.x*pV.x) + (pV.y*pV.y) + (pV.z*pV.z)));
		}


		public static vector3 Vec3Normalize( vector3 v )
		{
			float len = Vec3Length( ref v );
			// A zero-length vector returns the zero vector instead of dividing by zero.
			if( len == 0.0f )
			{
				return new vector3(0.0f, 0.0f, 0.0f);
			}
			return new vector3( v.x/len, v.y/len, v.z/len );
		}
		public static vector3 Vec3Normalize( ref vector3 v )
		{
			float len = Vec3Length( ref v );
			if( len == 0.0f )
			{
				return new vector3(0.0f, 0.0f, 0.0f);
			}

			return new vector3( v.x/len, v.y/len, v.z/len );
		}

		public static vector3 Vec3Cross( ref vector3 v1, ref vector3 v2 )
		{
			vector3 newVec;
			newVec.x = v1.y*v2.z - v1.z*v2.y;
			newVec.y = v1.z*v2.x - v1.x*v2.z;
			newVec.z = v1.x*v2.y - v1.y*v2.x;

			return newVec;
		}
		public static float Vec3Dot( ref vector3 v1, ref vector3 v2 )
		{
			return ( v1.x*v2.x + v1.y*v2.y + v1.z*v2.z );
		}
	};


	public struct _falling_expect_result
	{
		public vector3	expectedPos;
		public vector3	expectedfinalPos;
		public float	flyTime;
		public void Clear()
		{
			this.expectedPos.Init(0.0f, 0.0f, 0.0f);
			this.expectedfinalPos.Init(0.0f, 0.0f, 0.0f);
			this.flyTime = 0.0f;
		}
	};

	public static class BallUtil
	{
		/// <summary>
		/// Returns x squared over T, or 0 when T is not positive; x = 3 and T = 2 give 4.5.
		/// </summary>
		public static float Con_T2(float x, float T)
		{
			if( T > 0.0f )
			{
				return x * x / T;
			}
			return 0.0f;
		}


		public static float Smoothstep(float valMin, float val, float valMax)
		{
			// val is mapped into 0..1 across the range and clamped, then eased with 3t^2 - 2t^3; a
			// val halfway between the bounds gives 0.5. valMin must differ from valMax.
			float t = (val - valMin) / (valMax - valMin);
			t = System.Math.Min(System.Math.Max(t, 0.0f), 1.0f);
			return 3 * t * t - 2 * t * t * t;
		}

		/// <summary>
		/// Returns the angle from +x toward +z, ranging from -pi/2 to 1.5*pi rather than atan2's
		/// range. For example, (-1,0,-1) gives pi + pi/4 = 1.25*pi, and a zero vector gives 0.
		/// </summary>
		public static float CalcSaturatedVelocityAngle(vector3 vel)
		{
			float angle = 0.0f;
			if( vel.x != 0.0f )
			{
				angle = (float)System.Math.Atan( System.Math.Abs(vel.z / vel.x));
				if(vel.x < 0 && vel.z >= 0)
					angle = (BallFunc.PI - angle);
				else if(vel.x < 0 && vel.z < 0)
					angle = (BallFunc.PI + angle);
				else if(vel.x > 0 && vel.z < 0)
					angle = (-angle);
			}
			else if(vel.z > 0)
			{
				angle = BallFunc.PI / 2;
			}
			else if(vel.z < 0)
			{
				angle = -BallFunc.PI / 2;
			}

			return angle;
		}
	};
}
