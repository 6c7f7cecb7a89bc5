/*
 * Spins the object about its Z axis by Speed degrees each physics step.
 */
using UnityEngine;

namespace TorsaNix.Utils
{
    public class AutoRotate : MonoBehaviour
    {
        public float Speed = 1f;


        void FixedUpdate()
        {
            transform.Rotate(0f , 0f, Speed);
        }
    }
}
