/*
 * File states: NotExist 0, then Old, Download, Checked and Removed as 1 to 4.
 */
using UnityEngine;

public enum FileState
{
    NotExist,
    Old,
    Download,
    Checked,
    Removed
}
