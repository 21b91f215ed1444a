/*
 * An empty MonoBehaviour with no fields or methods.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Security.Cryptography;

public class StaticClaster : MonoBehaviour {

    
}
