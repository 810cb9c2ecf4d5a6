/*
 * Holds no logic. Adding it also adds UIInput.
 */
using UnityEngine;

[RequireComponent(typeof(UIInput))]
public class UIInputOnGUI : MonoBehaviour { }
