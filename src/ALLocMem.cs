/*
 * Samples managed-heap size on each Update call and keeps the current and peak byte counts, which
 * GetString formats as two lines of text. Update also records each generation-0 collection. At
 * most every 0.3 seconds of real time, it measures how much the heap grew since the last sample.
 */
using System;
using UnityEngine;

public class AllocMem {
    public void Update(){
        int thisCount = GC.CollectionCount(0);
        if (lastCollectNum != thisCount){
            lastCollectNum = thisCount;
            delta = Time.realtimeSinceStartup-lastCollect;
            lastCollect = Time.realtimeSinceStartup;
            lastDeltaTime = Time.deltaTime;
            collectAlloc = allocMem;
        }
        allocMem = (int)GC.GetTotalMemory(false);
        peakAlloc = allocMem > peakAlloc? allocMem:peakAlloc;

        // Because lastAllocSet starts at -9999, the first Update always takes a sample. A negative
        // change, such as after a collection, leaves allocRate at its old value.
        if (Time.realtimeSinceStartup-lastAllocSet > 0.3F){
            int alloc = allocMem - lastAllocMemory;
            lastAllocMemory = allocMem;
            lastAllocSet = Time.realtimeSinceStartup;

            if (alloc >= 0){
                allocRate = alloc;
            }
        }
    }

    /// <summary>
    /// Chooses the unit by threshold: 512 gives "512b", 2048 gives "2.0kb" and 3145728 gives
    /// "3.0mb".
    /// </summary>
    private string GetSizeString(int bytes){
        if (bytes < 1024){
            return string.Format("{0}b", bytes);
        }

        if (bytes < 1048576){
            return string.Format("{0:0.0}kb", bytes/1024f);
        }

        return string.Format("{0:0.0}mb", bytes/1024f/1024f);
    }

    public string GetString(){
        return "mem: "+GetSizeString(allocMem)+"\npeak: "+GetSizeString(peakAlloc);
    }

    private int collectAlloc;
    private int allocMem;
    private int peakAlloc;
    private float lastCollectNum;
    private float delta;
    private float lastCollect;
    private int allocRate;
    private int lastAllocMemory;
    private float lastAllocSet = -9999;
    public bool show = true;
    public bool showFPS;
    public bool showInEditor;
    private float lastDeltaTime;
}
