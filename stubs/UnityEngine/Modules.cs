// Stand-in for the Unity engine (not Unity itself): camera, 2D bodies and colliders, sound, UI groups, screen and application.
// No physics engine: the host delivers collisions and triggers with SendMessage. Nothing is drawn and nothing sounds.
using System;

namespace UnityEngine
{
    public class Camera : Component
    {
        const float PixelsPerUnit = 100f;

        // The camera looks down the z axis at its own position; the screen centre is its middle.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var offset = position - transform.position;
            var screen = Screen.currentResolution;
            return new Vector3(screen.width / 2f + offset.x * PixelsPerUnit, screen.height / 2f + offset.y * PixelsPerUnit, offset.z);
        }
    }

    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        // A body of unit mass: an impulse changes the velocity at once; a force acts over the frame's time.
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force) =>
            velocity += force * (mode == ForceMode2D.Impulse ? 1f : Time.deltaTime);

        public void AddRelativeForce(Vector2 relativeForce, ForceMode2D mode = ForceMode2D.Force) =>
            AddForce(transform.rotation * relativeForce, mode);
    }

    public class Collision2D
    {
        public Collision2D(GameObject gameObject) => this.gameObject = gameObject;
        public GameObject gameObject { get; }
    }

    public class Collider2D : Component { }

    public class EdgeCollider2D : Collider2D
    {
        public Vector2[] points;
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1f;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }

    public struct Resolution
    {
        public int width, height, refreshRate;
    }

    // A short fixed list of display modes stands for the display.
    public static class Screen
    {
        public static Resolution[] resolutions { get; } =
        {
            new Resolution { width = 1280, height = 720, refreshRate = 60 },
            new Resolution { width = 1920, height = 1080, refreshRate = 60 },
            new Resolution { width = 2560, height = 1440, refreshRate = 144 },
        };

        public static Resolution currentResolution { get; private set; } = resolutions[1];
        public static bool fullScreen = true;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            currentResolution = new Resolution { width = width, height = height, refreshRate = currentResolution.refreshRate };
            fullScreen = fullscreen;
        }
    }

    public static class QualitySettings
    {
        static int level;
        public static void SetQualityLevel(int index) => level = index;
        public static int GetQualityLevel() => level;
    }

    public static class Application
    {
        public static bool quitRequested { get; private set; }
        public static void Quit() => quitRequested = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }
}
