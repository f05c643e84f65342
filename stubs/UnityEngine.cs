// Stand-in for the Unity engine, with only the members the game calls: it draws and moves nothing.
global using Vector2 = UnityEngine.Vector3;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

/// <summary>
/// Vector2 aliases this struct here, while Unity's Vector2 is a separate two-component type.
/// </summary>
public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z = 0f) { this.x = x; this.y = y; this.z = z; }
    public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
    /// <summary>
    /// A zero vector yields NaN here, whereas Unity returns a zero vector for tiny ones.
    /// </summary>
    public Vector3 normalized => this * (1f / magnitude);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1f;
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
}

public struct Color
{
    public float r, g, b;
}

public struct LayerMask
{
    public int value;
    public static implicit operator int(LayerMask mask) => mask.value;
}

public class GameObject
{
    public string tag;
    public int layer;
    public bool activeSelf = true;
    public Transform transform;
    private List<Component> components = new List<Component>();

    public GameObject() { transform = AddComponent<Transform>(); }
    public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
    public void SetActive(bool value) => activeSelf = value;
    public bool CompareTag(string value) => tag == value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    /// <summary>
    /// Components lacking the method are skipped silently here, while Unity by default logs an
    /// error when nothing receives the message.
    /// </summary>
    public void SendMessage(string methodName, object value = null)
    {
        foreach (Component component in components.ToArray())
            component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, value == null ? null : new[] { value });
    }
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public bool CompareTag(string value) => gameObject.CompareTag(value);
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour { }

public class Transform : Component
{
    public Vector3 position;
    public Transform parent;
}

public class Camera : Component
{
    /// <summary>
    /// This is a settable field here, while Unity's Camera.main is read-only and finds the camera
    /// tagged MainCamera.
    /// </summary>
    public static Camera main;
    public Color backgroundColor;
}

public class Rigidbody2D : Component
{
    public float drag;
    public Vector2 force;
    public void AddForce(Vector2 value) => force += value;
}

public class LineRenderer : Behaviour
{
    public Vector3[] positions = new Vector3[2];
    public void SetPosition(int index, Vector3 position) => positions[index] = position;
}

public class DistanceJoint2D : Behaviour
{
    public float distance;
    public Vector2 connectedAnchor { set => distance = (value - transform.position).magnitude; }
}

public class Collider2D : Component
{
    public static List<Collider2D> all = new List<Collider2D>();
    public Vector2 size;
    public Collider2D() { all.Add(this); }
}

public class Collision2D
{
    public GameObject gameObject;
}

public struct RaycastHit2D
{
    public Collider2D collider;
    public Vector2 point;
}

public static class Physics2D
{
    public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
    {
        Vector2 step = direction.normalized * 0.001f;
        for (int i = 0; i <= distance * 1000f; i++)
        {
            Vector2 point = origin + step * i;
            foreach (Collider2D c in Collider2D.all)
                if (c.gameObject.activeInHierarchy && (layerMask & 1 << c.gameObject.layer) != 0
                    && Math.Abs(point.x - c.transform.position.x) <= c.size.x / 2 && Math.Abs(point.y - c.transform.position.y) <= c.size.y / 2)
                    return new RaycastHit2D { collider = c, point = point };
        }
        return new RaycastHit2D();
    }
}

public static class Input
{
    /// <summary>
    /// Game.Play sets these, and the button index is ignored, unlike Unity, which reads the given
    /// mouse button.
    /// </summary>
    public static bool buttonDown, button, buttonUp;
    public static bool GetMouseButtonDown(int index) => buttonDown;
    public static bool GetMouseButton(int index) => button;
    public static bool GetMouseButtonUp(int index) => buttonUp;
}

public static class Time
{
    public static float deltaTime = 0.02f;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}
