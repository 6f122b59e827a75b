/*
 * Holds one car's technical figures, its level and price, and its headlight object and three tyre
 * sets; it has no behaviour of its own, and other scripts read and set its public fields.
 */
using UnityEngine;

public class carAttribute_script : MonoBehaviour
{
    public enum Livello
    {
        beginner,
        amateur,
        expert,
        pro
    }

    [Header("Dati tecnici")]
    public int displacement;
    public int weight;
    public int gears;
    public int maxPowerHP;
    public int maxPowerRPM;
    public int maxTorqueNM;
    public int maxTorqueRPM;
    public string driventrain;

    [Header("Livello")]
    public Livello livello;
    public int livelloAuto;
    public int cost;

    [Header("Parti")]
    public GameObject fanali;
    public GameObject[] gommeTarmac;
    public GameObject[] gommeGravel;
    public GameObject[] gommeMud;
}
