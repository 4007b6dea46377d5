// Stand-in for Unity's built-in components (physics 2D/3D, Animator, AudioSource, renderers, Camera,
// Canvas). Nothing is simulated: each keeps the values the scripts set, so the game and the tests can read them.
using System.Collections.Generic;

namespace UnityEngine {
    public enum RigidbodyType2D { Dynamic, Kinematic, Static }
    public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezePosition = 3, FreezeRotation = 4, FreezeAll = 7 }
    public enum RigidbodyConstraints { None = 0 }
    public enum HumanBodyBones { LeftHand, RightHand }
    public enum AvatarIKGoal { LeftHand, RightHand }

    public class PhysicsMaterial2D : Object { public float bounciness; }
    public class Material : Object { public Vector2 mainTextureOffset; }

    public class Rigidbody2D : Component {
        public Vector2 velocity;
        public float angularVelocity, mass = 1, drag, angularDrag = 0.05f, gravityScale = 1;
        public RigidbodyType2D bodyType;
        public RigidbodyConstraints2D constraints;
        public PhysicsMaterial2D sharedMaterial;
    }
    public class Rigidbody : Component {
        public Vector3 velocity, angularVelocity;
        public RigidbodyConstraints constraints;
    }

    public class Collider2D : Behaviour {
        public bool isTrigger;
        public Vector2 offset;
        public PhysicsMaterial2D sharedMaterial;
    }
    public class BoxCollider2D : Collider2D { }
    public class CircleCollider2D : Collider2D { }
    public class PolygonCollider2D : Collider2D { }
    public class CapsuleCollider2D : Collider2D { public Vector2 size; }
    public class Collider : Behaviour { }
    public class BoxCollider : Collider { }
    public class SphereCollider : Collider { }
    public class CapsuleCollider : Collider { }

    public class Joint2D : Behaviour { }
    public class HingeJoint2D : Joint2D { }
    public class WheelJoint2D : Joint2D { }
    public class DistanceJoint2D : Joint2D { }
    public class CharacterJoint : Component {
        public bool enableCollision, enableProjection;
        public float projectionAngle;
    }
    public class AreaEffector2D : Behaviour { public float forceMagnitude; }

    /// <summary>What physics reports of a 2D collision: the other object.</summary>
    public class Collision2D {
        public Collision2D(GameObject other) { gameObject = other; }
        public GameObject gameObject { get; }
    }

    public class Animator : Behaviour {
        /// <summary>The parameters set, the triggers fired in order and the state played (stand-in record).</summary>
        public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public readonly List<string> triggers = new List<string>();
        public string state;
        public float speed = 1;
        public bool applyRootMotion;
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public void SetTrigger(string name) { triggers.Add(name); }
        public void Play(string stateName) { state = stateName; }
        public Transform GetBoneTransform(HumanBodyBones bone) {
            // A bone is found as a child named after it, falling back to the Animator's own
            // transform, so this never returns null; Unity maps bones through a humanoid avatar
            // and returns null when there is none or the bone is unmapped.
            return transform.Find(bone.ToString()) ?? transform;
        }
        public void SetIKPosition(AvatarIKGoal goal, Vector3 goalPosition) { parameters["IK" + goal] = goalPosition; }
        public void SetIKPositionWeight(AvatarIKGoal goal, float value) { parameters["IKWeight" + goal] = value; }
    }

    public class AudioSource : Behaviour {
        public bool loop;
        /// <summary>Stand-in record: whether the sound plays.</summary>
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop is called, since no clip length is tracked; in Unity a
        /// non-looping source stops playing on its own when its clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Renderer : Behaviour { public Material material; }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer { public Color color = Color.white; }
    public class LineRenderer : Renderer {
        public int positionCount;
        public readonly Dictionary<int, Vector3> positions = new Dictionary<int, Vector3>();
        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
    }

    public class Camera : Behaviour {
        public float orthographicSize = 5;
        public static Camera main {
            get { foreach (var go in GameObject.FindGameObjectsWithTag("MainCamera")) if (go.GetComponent<Camera>()) return go.GetComponent<Camera>(); return null; }
        }
    }
    public class Canvas : Behaviour { public Camera worldCamera; }
}
