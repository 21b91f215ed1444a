// Stand-in for the Unity engine: the components the scripts use. Nothing is drawn or heard; each
// keeps the state the scripts set, for the host and the tests to read.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool isPlaying;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Animator : Behaviour
    {
        /// <summary>The state played last.</summary>
        public string state;
        public void Play(string stateName, int layer, float normalizedTime) => state = stateName;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        public int emitted;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void Emit(int count) => emitted += count;
    }

    public class SpriteRenderer : Behaviour { }

    public class BoxCollider2D : Behaviour { }

    public class LineRenderer : Behaviour
    {
        /// <summary>
        /// There are only two points, and SetPosition past index 1 is out of range; Unity sizes the
        /// line by positionCount.
        /// </summary>
        public Vector3[] positions = new Vector3[2];
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
    }

    /// <summary>An orthographic camera: orthographicSize world units from the screen's middle to its top.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unit = 2f * orthographicSize / Screen.height;
            return transform.position + new Vector3((position.x - Screen.width / 2f) * unit, (position.y - Screen.height / 2f) * unit, position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            float unit = 2f * orthographicSize / Screen.height;
            var local = position - transform.position;
            return new Vector3(local.x / unit + Screen.width / 2f, local.y / unit + Screen.height / 2f, local.z);
        }
    }

    public static class RectTransformUtility
    {
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint) => cam.WorldToScreenPoint(worldPoint);

        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            // This always returns true; Unity returns false when the screen ray misses the
            // rectangle's plane.
            worldPoint = cam.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, rect.position.z - cam.transform.position.z));
            return true;
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
        public float fillAmount = 1f;
    }

    public class Text : Behaviour
    {
        public string text = "";
        public Color color = new Color(0, 0, 0, 1);
    }

    public class Toggle : Behaviour
    {
        public bool isOn;
    }

    public class InputField : Behaviour
    {
        public string text = "";
    }
}
