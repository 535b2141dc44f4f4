/*
 * Holds the tag string "train" in one static field so code comparing tags can share a single
 * spelling.
 */
using UnityEngine;

public static class Tags
{
    public static string train = "train";
}
