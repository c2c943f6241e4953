/*
 * Holds a 3x3 matrix as three row vectors and prints itself as C# constructor text.
 */
using UnityEngine;

public struct Matrix3x3
{
    public Vector3 row1;
    public Vector3 row2;
    public Vector3 row3;

    public Matrix3x3(Vector3 row1, Vector3 row2, Vector3 row3)
    {
        this.row1 = row1;
        this.row2 = row2;
        this.row3 = row3;
    }

    public override string ToString()
    {
        // The identity rows give "Matrix3x3(new Vector3(1f,0f,0f),new Vector3(0f,1f,0f),new
        // Vector3(0f,0f,1f))".
        return "Matrix3x3(new Vector3(" + GetVectorStr(row1) + "),new Vector3(" + GetVectorStr(row2) + "),new Vector3(" + GetVectorStr(row3) + "))";
    }

    private string GetVectorStr(Vector3 src)
    {
        return src.x + "f," + src.y + "f," + src.z + "f";
    }
}
