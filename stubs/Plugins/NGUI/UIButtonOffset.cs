// Stands in for NGUI's UIButtonOffset (the pressed button's nudge); nothing is drawn, so it only
// exists to be switched off.
using UnityEngine;

public class UIButtonOffset : MonoBehaviour
{
}
