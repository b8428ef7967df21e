/*
 * Keeps string constants in one place so scripts can compare tags and names against the same
 * spellings.
 */
using UnityEngine;

public class DoneTags: MonoBehaviour
{
	public const string player = "Player";
	public const string alarm = "AlarmLight";
	public const string siren = "Siren";
	public const string gameController = "GameController";
	public const string mainLight = "MainLight";
	public const string fader = "Fader";
	public const string enemy = "Enemy";

}
