/*
 * Eight unit vectors that point toward the corners of a cube. Left, Down and Back mean a negative
 * x, y or z component; Right, Up and Forward mean a positive one.
 */
using System;
using UnityEngine;

namespace TelraLia
{
	public class Vector3Unitls
	{
		public Vector3Unitls()
		{
		}

		/// <summary>
		/// About 0.577; with it in all three components each vector has length sqrt(3 × 1/3) = 1.
		/// </summary>
		private static readonly float invSqrt3 = (float)Math.Sqrt(3) / 3.0f;
		
		public static readonly Vector3 LeftDownBack = new Vector3(-invSqrt3,-invSqrt3,-invSqrt3);
		public static readonly Vector3 LeftDownForward = new Vector3(-invSqrt3,-invSqrt3,invSqrt3);
		public static readonly Vector3 LeftUpBack = new Vector3(-invSqrt3,invSqrt3,-invSqrt3);
		public static readonly Vector3 LeftUpForward = new Vector3(-invSqrt3,invSqrt3,invSqrt3);
		
		public static readonly Vector3 RightDownBack = new Vector3(invSqrt3,-invSqrt3,-invSqrt3);
		public static readonly Vector3 RightDownForward = new Vector3(invSqrt3,-invSqrt3,invSqrt3);
		public static readonly Vector3 RightUpBack = new Vector3(invSqrt3,invSqrt3,-invSqrt3);
		public static readonly Vector3 RightUpForward = new Vector3(invSqrt3,invSqrt3,invSqrt3);
	}
}
