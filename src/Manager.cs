/*
 * Holds a reference to a game manager object, assigned in the Inspector.
 */
using UnityEngine;

public class Manager : MonoBehaviour
{
    public GameObject gameManager;
}
