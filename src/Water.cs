/*
 * A water surface: a row of pointCount surface points across its width, made as children at its
 * height. Splash gives the point nearest x a vertical velocity. Each physics step every point
 * springs back toward rest with damping and passes part of its wave to its neighbours.
 */
using UnityEngine;

public class Water : MonoBehaviour {

	public float width = 10f;
	public int pointCount = 20;
	private const float springConstant = 0.02f, damping = 0.04f, spread = 0.05f;

	private Transform[] points;
	private float[] velocities;
	private float[] heights;
	private float restY;

	// Use this for initialization
	void Start () {
		points = new Transform[pointCount];
		velocities = new float[pointCount];
		heights = new float[pointCount];
		restY = transform.position.y;
		float left = transform.position.x - width / 2;
		for (int i = 0; i < pointCount; i++) {
			points[i] = new GameObject("WaterPoint").transform;
			points[i].position = new Vector3(left + width * i / (pointCount - 1), restY, transform.position.z);
			points[i].parent = transform;
		}
	}

	void FixedUpdate () {
		for (int i = 0; i < pointCount; i++) {
			velocities[i] += -springConstant * (points[i].position.y - restY) - damping * velocities[i];
			Raise(i, velocities[i]);
		}
		for (int i = 0; i < pointCount; i++) {
			heights[i] = points[i].position.y;
		}
		for (int i = 1; i < pointCount; i++) {
			float delta = spread * (heights[i] - heights[i - 1]);
			velocities[i - 1] += delta;
			Raise(i - 1, delta);
			velocities[i] -= delta;
			Raise(i, -delta);
		}
	}

	void Raise(int index, float height) {
		points[index].position = new Vector3(points[index].position.x, points[index].position.y + height, points[index].position.z);
	}

	public void Splash(float x, float velocity) {
		int nearest = 0;
		for (int i = 1; i < pointCount; i++) {
			if (Mathf.Abs(points[i].position.x - x) < Mathf.Abs(points[nearest].position.x - x)) {
				nearest = i;
			}
		}
		velocities[nearest] = velocity;
	}
}
