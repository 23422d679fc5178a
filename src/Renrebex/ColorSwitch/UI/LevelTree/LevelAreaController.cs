/*
 * Turns a set of control-point Transforms into a smooth level path. LoadCurveControlPoints reads
 * the world's point positions from a JSON resource and rebuilds the spline. DrawCurveMesh samples
 * the curve into a ribbon mesh whose vertex colours mark progress against CurrentTime.
 * GetEquiDistantPointsOnCurve walks the curve's approximate arc length to place buttons. The Start
 * and End fields carry the current segment between DrawCurveMesh, AddMeshData and GetVelocity.
 */
using Renrebex.Util;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Renrebex.Logic;
using Renrebex.Graphics;
using Renrebex.UI;
using SimpleJSON;

namespace Renrebex.ColorSwitch.UI.LevelTree
{
[System.Serializable]
public class LevelAreaController : BucketUpdateBehaviour
{
	// Properties ----------------------------------------------------------------

	public string Tag { get { return GetType().Name; } }

	public Transform ParentTransform;

	public RawImage BackgroundImage = null;

	public CharacterUiController CharacterUiController = null;

	public EmojiUiController EmojiUiController = null;

	public CanvasMeshRenderer CanvasMeshRenderer = null;

	public GameObject LevelButtonsPlaceholder = null;

	public DeBoorSpline Spline { get; private set; }

	[System.NonSerialized]
	public float CurrentTime = 0;

	/// <summary>
	/// The array length sets the spline's control-point count in RebuildSpline.
	/// </summary>
	public Transform[] CurveControlPoints = new Transform[7];
	public float EditorTesselation = 0.005f;

	[SerializeField]
	List<EmbeddedButtonPosition> EmbeddedButtonPositions;

	[SerializeField]
	public List<float> ButtonOffsetConfig = new List<float>();

	/// <summary>
	/// Arc length skipped at the start of the curve before the first button, and subtracted twice
	/// when computing the spacing.
	/// </summary>
	[SerializeField]
	int CurveItemOffset = 200;

	[SerializeField]
	int CurveItems = 15;

	/// <summary>
	/// Updated by DrawCurveMesh while it samples. GetVelocity reads it, so rotations follow the
	/// most recent segment.
	/// </summary>
	Vector3 Start = new Vector3();

	Vector3 End = new Vector3();

	public LevelAreaController() : base()
	{
		// Creating the spline here keeps Spline non-null before Awake runs. Awake then replaces
		// it.
		Spline = new DeBoorSpline(3);
	}

	public void RebuildSpline()
	{
		Spline.SetControlPointsCount(CurveControlPoints.Length);

		for(int i = 0; i < CurveControlPoints.Length; i++)
		{
			if(CurveControlPoints[i] != null)
			{
				Spline.SetControlPoint(i, CurveControlPoints[i].localPosition);
			}
		}
	}


	/// <summary>
	/// Places the control points where the world's prefab held them (Resources/WorldPaths.json).
	/// </summary>
	public void LoadCurveControlPoints(int worldIndex)
	{
		// The JSON root is indexed by world. Each point is an [x, y] pair read as integers, with z
		// set to 0. Unlike RebuildSpline, every slot must be non-null here.
		JSONNode pointsJ = JSON.Parse(Resources.Load<TextAsset>("WorldPaths").text)[worldIndex];
		for(int i = 0; i < CurveControlPoints.Length; i++)
		{
			CurveControlPoints[i].localPosition = new Vector3(pointsJ[i][0].AsInt, pointsJ[i][1].AsInt, 0);
		}
		RebuildSpline();
	}

	/// <summary>
	/// Does not resize the spline, so it assumes the point count is unchanged since the last
	/// RebuildSpline.
	/// </summary>
	public void UpdateSpline()
	{
		for(int i = 0; i < CurveControlPoints.Length; i++)
		{
			if(CurveControlPoints[i] != null)
			{
				Spline.SetControlPoint(i, CurveControlPoints[i].localPosition);
			}
		}
	}

	public Vector3 GetPointOnCurve(float delta)
	{
		if(Spline == null)
		{
			return Vector3.zero;
		}

		return Spline.GetSplinePoint(delta);
	}
		
	protected override void Awake()
	{
		base.Awake();

		Spline = new DeBoorSpline(3);
		RebuildSpline();
	}

	public void SetBackgroundTexture(Texture texture)
	{		
		if(BackgroundImage != null)
		{
			BackgroundImage.texture = texture;
			BackgroundImage.color = Color.white;
		}
	}

	void AddMeshData(Vector3 target, List<Vector3> vertices, List<Vector3> normals, List<Vector2> uvs, float time, List<Color> colors)
	{
		// Offsets of 40 on each side give a ribbon 80 units wide.
		Vector3 side = new Vector3(0, 40, 0);
		Vector3 side2 = new Vector3(0, -40, 0);

		Quaternion q = GetRotation(time);

		// At the ends the derived direction is zero, so the end control point's rotation is used
		// instead. With 7 points, time 0 uses index 0 and time 1 uses index 6.
		if(time == 0 || time == 1)
		{
			q = CurveControlPoints[(int)((CurveControlPoints.Length-1)*time)].rotation;
		}

		Vector3 normalDir = q * side;
		Vector3 normalDir2 = q * side2;
		Vector3 up = q * Vector3.up;

		// The vertex pair is swapped when the segment runs leftward, which flips which edge comes
		// first.
		if(End.x < Start.x)
		{
			vertices.Add(target + normalDir);
			vertices.Add(target + normalDir2);
		}
		else
		{
			vertices.Add(target + normalDir2);
			vertices.Add(target + normalDir);
		}

		uvs.Add(new Vector2(0.0f, 0.0f));
		uvs.Add(new Vector2(0.0f, 1.0f));

		normals.Add(up);
		normals.Add(up);

		// Samples at or after CurrentTime are black and earlier ones are white. For example, with
		// CurrentTime 0.5, t=0.25 is white and t=0.75 is black. Any CurrentTime from 1 up to below
		// 2 turns the whole path white.
		Color c = (time >= CurrentTime && time <= 1.0f) ? Color.black : Color.white;

		if((int)CurrentTime == 1)
		{
			c = Color.white;
		}

		colors.Add(c);
		colors.Add(c);
	}

	public void DrawCurveMesh( bool debug = false )
	{
		if(Spline == null)
		{
			return;
		}

		Mesh customMesh = new Mesh();

		List< Vector3 > vertices = new List< Vector3 >();
		List< int > triangles = new List< int >();
		List<Vector3> normals = new List<Vector3>();
		List<Vector2> uvs = new List<Vector2>();
		List<Color> colors = new List<Color>();

		Start = GetPoint(0);
		End = GetPoint(1);

		// Gizmos only draw inside Unity's gizmo callbacks, so debug=true suits only those calls.
		if( debug ){
			Gizmos.color = Color.magenta;
			Gizmos.DrawWireSphere ( this.transform.TransformPoint(Start), 0.01f );
		}

		AddMeshData(Start, vertices, normals, uvs, 0, colors);

		int currentIndex = 0;
		// 60 segments give 61 vertex pairs, which is 122 vertices and 120 triangles.
		int curveResolution = 60;

		for(int i = 1; i <= curveResolution; i++)
		{
            float t = i / (float)curveResolution;
			End = GetPoint(t);

			AddMeshData(End, vertices, normals, uvs, t, colors);

			// Pair k holds vertices 2k and 2k+1. These two triangles join it to the next pair as a
			// quad.
			triangles.Add (currentIndex);
			triangles.Add (currentIndex + 1);
			triangles.Add (currentIndex + 2);

			triangles.Add (currentIndex + 2);
			triangles.Add (currentIndex + 1);
			triangles.Add (currentIndex + 3);

			currentIndex += 2;

			if( debug ){
                Gizmos.color = Color.gray;
                Gizmos.DrawWireSphere ( this.transform.TransformPoint(End), 0.02f );
			}

			// Advancing Start lets the next sample's rotation use this segment's chord.
			Start = End;
		}

		customMesh.SetVertices(vertices);
		customMesh.SetNormals(normals);
		customMesh.uv = uvs.ToArray();
		customMesh.SetTriangles(triangles, 0);
		customMesh.SetColors(colors);
		CanvasMeshRenderer.SetMesh(customMesh);

		if( debug ){
			List<Vector3> transformed = new List<Vector3>();
			for( int i = 0 ; i < vertices.Count ; ++i ){
				transformed.Add( this.transform.TransformPoint ( vertices[i] ) );
			}

			Mesh debugMesh = new Mesh();
			// The vertices are already in world space, so the wire mesh below is drawn with an
			// identity transform.
			debugMesh.SetVertices( transformed );
			debugMesh.SetNormals( normals );
			debugMesh.SetTriangles( triangles, 0 );

			Gizmos.color = Color.blue;
			Gizmos.DrawWireMesh( debugMesh, Vector3.zero, Quaternion.identity, Vector3.one );
			Gizmos.color = Color.red;

			for( int i = 0 ; i < transformed.Count ; ++i ){
				Vector3 v = transformed[i];

				switch( i % 4 ){
				case 0:
					Gizmos.color = Color.red;
					break;
				case 1:
					Gizmos.color = Color.yellow;
					break;
				case 2:
					Gizmos.color = Color.green;
					break;
				case 3:
					Gizmos.color = Color.black;
					break;
				}

				Gizmos.DrawWireSphere ( v, 0.004f );
			}

			List<EmbeddedButtonPosition> testPoints = GetEquiDistantPointsOnCurve(CurveItems);

			Gizmos.color = Color.red;

			for(int i = 0; i < testPoints.Count; i++ )
			{				
				Gizmos.DrawWireSphere(transform.TransformPoint(testPoints[i].Position), 0.01f);
			}
		}
	}

	public void EmbedEquiDistantPointsOnCurve()
	{
		EmbeddedButtonPositions = GetEquiDistantPointsOnCurve(CurveItems);
	}

	public List<EmbeddedButtonPosition> GetEquiDistantPointsOnCurve(int numItems)
	{
		// The embedded list is reused only when its count matches. A freshly computed list is
		// returned without being stored.
		if(EmbeddedButtonPositions != null && EmbeddedButtonPositions.Count == numItems)
		{
			return EmbeddedButtonPositions;
		}
						
		List<EmbeddedButtonPosition> retVal = new List<EmbeddedButtonPosition>();

		// The first pass estimates the curve length by summing 200 chords. The i=0 step adds zero.
		int curveResolution = 200;
        float curveLength = 0;
		Vector3 lastPoint = GetPoint(0);
        for (int i = 0; i <= curveResolution; i++)
        {
			float delta = i / (float)curveResolution;
			Vector3 point = GetPoint(delta);
			curveLength += Vector3.Distance(lastPoint, point);
			lastPoint = point;
        }
        int numButtons = numItems;
		// For example, a length of 2000 with offset 200 and 15 items gives (2000-400)/15 ≈ 106.7.
		// A count of zero or less divides by 1.
		float distance = (curveLength - (2 * CurveItemOffset)) / (numButtons <= 0 ? 1 : numButtons);
		float currentLength = 0;
		float accrueDistance = 0;

		lastPoint = GetPoint(0);
		for (int i = 0; i <= curveResolution; i++)
        {
			float delta = i / (float)curveResolution;
			Vector3 point = GetPoint(delta);
			float pointDist = Vector3.Distance(lastPoint, point);

			// A button is placed when the accumulator has just been reset to zero. That button's
			// ButtonOffsetConfig entry pre-loads the accumulator, so a positive value shortens the
			// gap to the next button and a negative one lengthens it.
			if(currentLength >= CurveItemOffset && accrueDistance == 0 && retVal.Count < numItems)
			{				
				retVal.Add(new EmbeddedButtonPosition( point, delta));

				if(retVal.Count - 1 < ButtonOffsetConfig.Count)
				{
					accrueDistance += ButtonOffsetConfig[retVal.Count - 1];
				}
			}

			if(currentLength >= CurveItemOffset)
            {
				 accrueDistance += pointDist;
			}

			currentLength += pointDist;

            // The reset triggers the next placement at the following sample. Positions therefore
            // snap to the 1/200 grid, and the count is capped at numItems.
            if (accrueDistance > distance)
            {
				accrueDistance = 0;
            }

			lastPoint = point;
        }

        return retVal;
	}

	float GetLevelCurveDelta(int index, int count, float offset)
	{
		// Spreads indices evenly over 0..1. For example, index 2 of 5 gives 0.5 plus the offset.
		return index / (float)(count-1) + offset;
	}

	Quaternion GetRotation(float t)
	{
		Vector3 direction = GetDirection(t);

		// Start equal to End yields a zero direction, which LookRotation cannot use.
		if (direction == Vector3.zero)
		{
			return Quaternion.identity;
		}
			
		return Quaternion.LookRotation(direction, Vector3.up);
	}


	public Vector3 GetPoint (float t) {
		return GetPointOnCurve(t);
	}

	public Vector3 GetVelocity (float t) {
		// With p0=p1=Start and p2=p3=End this reduces to 6(1-t)t(End-Start). That vector always
		// points along the chord and is zero at t=0 and t=1.
		return GetFirstDerivative(Start, Start, End, End, t);
	}

	public Vector3 GetDirection (float t) {
		return GetVelocity(t).normalized;
	}

	static public Vector3 GetFirstDerivative (
		Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t
	) {
		// Clamping keeps the polynomial within its 0..1 domain.
		t = Mathf.Clamp01(t);
		float oneMinusT = 1f - t;
		return
			3f * oneMinusT * oneMinusT * (p1 - p0) +
			6f * oneMinusT * t * (p2 - p1) +
			3f * t * t * (p3 - p2);
	}
}

[System.Serializable]
public class LevelAreaData
{
	public int Key;
	public float[] Values;

	public LevelAreaData(int key, float[] values)
	{
		Key = key;
		Values = values;
	}
}
}
