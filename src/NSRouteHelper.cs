/*
 * Geometry and sorting helpers for route tracking: the closest point on a segment, the distance
 * along that segment, and an in-place bubble sort of route controllers by a caller's comparison.
 */
using UnityEngine;
using System.Collections.Generic;


public class NSRouteHelper
{
    public delegate int NSCompare(NSRouteController one, NSRouteController two);

    public static Vector3 getClosestDotAtLine(Vector3 curPos, Vector3 lineStart, Vector3 lineEnd)
    {
        Vector3 lineVector = (lineEnd - lineStart);

        Vector3 dot = Vector3.zero;
        float ratio = 0;

        if (lineStart == lineEnd) return lineStart;
        
        // The ratio is the projection of curPos onto the segment as a fraction of the segment's
        // length, clamped to 0..1 so the result stays on the segment.
        ratio = Vector3.Dot(curPos - lineStart, lineVector);
        ratio /= lineVector.sqrMagnitude;

        if (ratio > 1) ratio = 1.0f;
        if (ratio < 0) ratio = 0.0f;

        dot.x = (lineStart.x + ratio * lineVector.x);
        dot.y = (lineStart.y + ratio * lineVector.y);
        dot.z = (lineStart.z + ratio * lineVector.z);

        return dot;
    }

    public static float getProjection(Vector3 curPos, Vector3 lineStart, Vector3 lineEnd)
    {
        float pdis = 0;
        Vector3 dot = getClosestDotAtLine(curPos, lineStart, lineEnd);
        // Returns 0 when the closest point is the start, which includes points that project before
        // it.
        if (dot == lineStart) return 0;

        pdis = Vector3.Distance(lineStart, dot);
        
        return pdis;
    }

    public static void bubbleSort(List<NSRouteController> srcArr, NSCompare routeComp)
    {
        int i = 0;
        int j = 0;
        bool isChange = false;
        NSRouteController tmp = null;

        for (i = (srcArr.Count - 1); i >= 0; i--)
        {
            isChange = false;

            for (j = 0; j < i; j++)
            {
                // Swaps only on a positive result, so equal items keep their order, and a pass
                // with no swap ends the sort early.
                if (routeComp(srcArr[j], srcArr[j + 1]) > 0)
                {
                    isChange = true;
                    tmp = srcArr[j];
                    srcArr[j] = srcArr[j + 1];
                    srcArr[j + 1] = tmp;
                }
            }

            if (!isChange) break;
        }    
    }

}
