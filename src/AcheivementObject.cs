/*
 * Serializable record of one achievement's name, counters and flags.
 */
using System;
[Serializable]
public class AcheivementObject
{
    public string name;
    public int matches;
    public bool status;
    public int count;
    public bool earned;
    public AcheivementObject()
    {
    }
}
