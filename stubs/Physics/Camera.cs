// Stand-in for Unity's Camera: Camera.main (the enabled camera tagged MainCamera) and a perspective
// projection over the whole screen, vertical field of view 60, near clip plane 0.3.
namespace UnityEngine
{
    public partial class Camera
    {
        const float Near = 0.3f;
        static float TanHalf { get { return Mathf.Tan(30 * Mathf.Deg2Rad); } }
        static float Aspect { get { return (float)Screen.width / Screen.height; } }

        public static Camera main
        {
            get
            {
                foreach (Camera c in Object.FindObjectsOfType(typeof(Camera))) if (c.enabled && c.tag == "MainCamera") return c;
                return null;
            }
        }

        public static Camera mainCamera { get { return main; } }

        // x, y in pixels; z: distance in front of the camera.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 d = position - transform.position;
            float x = Vector3.Dot(d, transform.right), y = Vector3.Dot(d, transform.up), z = Vector3.Dot(d, transform.forward);
            return new Vector3((x / (z * TanHalf * Aspect) + 1) * 0.5f * Screen.width, (y / (z * TanHalf) + 1) * 0.5f * Screen.height, z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float z = position.z;
            float x = (position.x / Screen.width * 2 - 1) * TanHalf * Aspect * z, y = (position.y / Screen.height * 2 - 1) * TanHalf * z;
            return transform.position + transform.right * x + transform.up * y + transform.forward * z;
        }

        // From the near clip plane through the screen point.
        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 origin = ScreenToWorldPoint(new Vector3(position.x, position.y, Near));
            return new Ray(origin, origin - transform.position);
        }
    }
}
