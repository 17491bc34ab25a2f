// Stand-in for the Unity engine (not Unity's code): the built-in components and small types the
// scripts use. There is no sound device, physics or renderer: each keeps what is set on it.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>The first enabled camera tagged "MainCamera".</summary>
        public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.tag == "MainCamera");
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public bool mute;
        /// <summary>
        /// Play and PlayOneShot do nothing in this stub, unlike Unity, where they play the clip.
        /// </summary>
        public void Play() { }
        public void PlayOneShot(AudioClip clip) { }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Collider : Component
    {
    }

    /// <summary>
    /// Here a Collision is built from a GameObject and holds only that object. Unity's physics
    /// creates it and also fills contacts and relative velocity.
    /// </summary>
    public class Collision
    {
        public Collision(GameObject gameObject) => this.gameObject = gameObject;
        public GameObject gameObject { get; }
    }

    public enum AvatarIKGoal { LeftFoot, RightFoot, LeftHand, RightHand }
    public enum AvatarIKHint { LeftKnee, RightKnee, LeftElbow, RightElbow }
    public enum HumanBodyBones { Spine, Chest }

    /// <summary>Keeps every parameter and IK goal set on it, so that the getters read them back.</summary>
    public class Animator : Behaviour
    {
        Dictionary<object, object> values = new Dictionary<object, object>();

        internal override Component Clone()
        {
            var clone = (Animator)base.Clone();
            clone.values = new Dictionary<object, object>();
            return clone;
        }

        T Get<T>(object key) => values.TryGetValue(key, out var value) ? (T)value : default;

        public void SetBool(string name, bool value) => values[name] = value;
        public bool GetBool(string name) => Get<bool>(name);
        public void SetFloat(string name, float value) => values[name] = value;
        public float GetFloat(string name) => Get<float>(name);
        public void SetIKPosition(AvatarIKGoal goal, Vector3 goalPosition) => values[(goal, "position")] = goalPosition;
        public Vector3 GetIKPosition(AvatarIKGoal goal) => Get<Vector3>((goal, "position"));
        public void SetIKPositionWeight(AvatarIKGoal goal, float value) => values[(goal, "positionWeight")] = value;
        public float GetIKPositionWeight(AvatarIKGoal goal) => Get<float>((goal, "positionWeight"));
        public void SetIKRotation(AvatarIKGoal goal, Quaternion goalRotation) => values[(goal, "rotation")] = goalRotation;
        public void SetIKRotationWeight(AvatarIKGoal goal, float value) => values[(goal, "rotationWeight")] = value;
        public void SetIKHintPosition(AvatarIKHint hint, Vector3 hintPosition) => values[(hint, "position")] = hintPosition;
        public Vector3 GetIKHintPosition(AvatarIKHint hint) => Get<Vector3>((hint, "position"));
        public void SetIKHintPositionWeight(AvatarIKHint hint, float value) => values[(hint, "positionWeight")] = value;
        public void SetLookAtPosition(Vector3 lookAtPosition) => values["lookAt"] = lookAtPosition;
        public void SetLookAtWeight(float weight) => values["lookAtWeight"] = weight;
        public void SetBoneLocalRotation(HumanBodyBones humanBoneId, Quaternion rotation) => values[humanBoneId] = rotation;
    }

    /// <summary>Waits in scaled time: it never ends while timeScale is 0.</summary>
    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class HideInInspector : Attribute
    {
    }
}
