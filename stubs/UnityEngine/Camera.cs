// Stand-in for the Unity engine: Camera (perspective projection from its transform), Screen and Input.
using System;

namespace UnityEngine
{
    public static class Screen
    {
        // Fixed resolution; tests may change it.
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
    }

    public static class Input
    {
        // The device tilt, fed by the host (level by default).
        public static Vector3 acceleration { get; set; }
    }

    // A perspective camera looking along its transform's +Z (left-handed, Y up), as in Unity.
    // Screen points are in pixels from the bottom-left corner of the target (Screen or targetTexture),
    // viewport points in 0..1, and the z of both is the distance in front of the camera.
    public class Camera : Behaviour
    {
        float m_Aspect;

        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);
        public int cullingMask { get; set; } = -1;
        public RenderTexture targetTexture { get; set; }

        public int pixelWidth { get { return targetTexture != null ? targetTexture.width : Screen.width; } }
        public int pixelHeight { get { return targetTexture != null ? targetTexture.height : Screen.height; } }

        // Width over height of the target unless set explicitly.
        public float aspect
        {
            get { return m_Aspect > 0f ? m_Aspect : (float)pixelWidth / pixelHeight; }
            set { m_Aspect = value; }
        }

        // The first enabled camera of an active object tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (Object o in FindObjectsOfType(typeof(Camera)))
                {
                    Camera c = (Camera)o;
                    if (c.enabled && c.gameObject.tag == "MainCamera") return c;
                }
                return null;
            }
        }

        // Copies the settings and the transform's position and rotation of another camera.
        public void CopyFrom(Camera other)
        {
            fieldOfView = other.fieldOfView;
            nearClipPlane = other.nearClipPlane;
            farClipPlane = other.farClipPlane;
            clearFlags = other.clearFlags;
            backgroundColor = other.backgroundColor;
            cullingMask = other.cullingMask;
            targetTexture = other.targetTexture;
            m_Aspect = other.m_Aspect;
            transform.position = other.transform.position;
            transform.rotation = other.transform.rotation;
        }

        float TanHalfFov { get { return (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); } }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float tan = TanHalfFov;
            return new Vector3(0.5f + 0.5f * p.x / (p.z * tan * aspect), 0.5f + 0.5f * p.y / (p.z * tan), p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = WorldToViewportPoint(position);
            return new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z);
        }

        // A ray from the near plane through the pixel; its z is ignored.
        public Ray ScreenPointToRay(Vector3 position)
        {
            float tan = TanHalfFov;
            Vector3 dir = new Vector3((2f * position.x / pixelWidth - 1f) * tan * aspect, (2f * position.y / pixelHeight - 1f) * tan, 1f);
            Vector3 worldDir = transform.rotation * dir;
            return new Ray(transform.position + worldDir * nearClipPlane, worldDir);
        }
    }
}
