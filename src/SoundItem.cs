/*
 * Serializable pairing of a sound type with its audio clip, editable in the Inspector.
 */
using UnityEngine;

[System.Serializable]
public class SoundItem
{
    public SoundEnums type;
    public AudioClip clip;
}
