/*
 * Converts positions between float world coordinates and the fixed-point integer vectors used by
 * lock-step data. Values are multiplied by 10000 on the way in and divided by it on the way back.
 * It also parses configuration strings into those integer vectors, stripping double quotes and
 * splitting on a separator first. Float-to-int steps cast, so any fraction below 1/10000 is
 * truncated toward zero.
 */
using System.Collections.Generic;
using protocol;

namespace GameData
{
    public class LSDataHelper
    {
        /// <summary>
        /// Fixed-point scale: one float unit equals 10000 integer units, so 1.5 becomes 15000.
        /// </summary>
        private static float LS_COORD_SCALE = 10000;

        public static int U3DFloat2Int(float value)
        {
            // The cast truncates toward zero, so -0.00005 gives -0.5 and becomes 0 rather than -1.
            return (int)(value * LS_COORD_SCALE);
        }
        
        public static int U3DInt2LSInt(int value)
        {
            // Scales a whole value into fixed-point, for example 3 becomes 30000.
            return (int)(value * LS_COORD_SCALE);
        }

        public static LVector3 LSVector2U3DVector(LSVector pos)
        {
            LVector3 dVector;
            // 0.0001f is the inverse of LS_COORD_SCALE, so 15000 maps back to about 1.5.
            dVector.x = pos.x * 0.0001f;
            dVector.y = pos.y * 0.0001f;
            dVector.z = pos.z * 0.0001f;
            return dVector;
        }
        
        public static LVector3 LSVector22U3DVector(LSVector2 pos)
        {
            LVector2 d2;
            d2.x = pos.x / LS_COORD_SCALE;
            d2.y = pos.y / LS_COORD_SCALE;
            // Relies on the explicit LVector2-to-LVector3 conversion defined on those types.
            return (LVector3)d2;
        }

        public static LVector3 LSVector2U3DEulerAngle(LSVector pos)
        {
            LVector3 dVector;
            // Unlike positions, angle components are copied without dividing by the scale.
            dVector.x = pos.x;
            dVector.y = pos.y;
            dVector.z = pos.z;
            return dVector;
        }

        public static LSVector U3DVector2LSVector(LVector3 pos)
        {
            LSVector LSpos;
            LSpos.x = (int)(pos.x * LS_COORD_SCALE);
            LSpos.y = (int)(pos.y * LS_COORD_SCALE);
            LSpos.z = (int)(pos.z * LS_COORD_SCALE);
            return LSpos;
        }

        public static List<LSVector>U3DLstVector2LstLSVector(List<LVector3> lstPos)
        {
            List<LSVector> res = new List<LSVector>();
            // LSVector is a struct, since its fields are assigned without new, so each Add stores
            // a copy and reusing this local does not alter earlier entries.
            LSVector LSpos;
            for(int i =0; i < lstPos.Count; i ++)
            {
                LSpos.x = (int)(lstPos[i].x * LS_COORD_SCALE);
                LSpos.y = (int)(lstPos[i].y * LS_COORD_SCALE);
                LSpos.z = (int)(lstPos[i].z * LS_COORD_SCALE);
                res.Add(LSpos);
            }
            return res;
        }

        /// <summary>
        ///     注意：所有解析配置文件的地方如果仍需要解析float，请调用这里
        ///     这个类仅限于解析用！只允许float=>LSVector
        /// </summary>
        public static LSVector ParseVec(string strVec, char splitMark = ',')
        {
            LVector3 resVec = LVector3.zero;
            strVec = strVec.Replace("\"", "");
            var arr = strVec.Split(splitMark);
            // Fewer than three parts yields the zero vector, and extra parts are ignored. A
            // non-numeric part makes float.Parse throw. For example, "1.5,2,-0.25" gives (15000,
            // 20000, -2500).
            if (arr.Length < 3)
                return U3DVector2LSVector(resVec);
            resVec.x = float.Parse(arr[0]);
            resVec.y = float.Parse(arr[1]);
            resVec.z = float.Parse(arr[2]);
            return U3DVector2LSVector(resVec);
        }

        public static LSVector ParseVecSafe(string strVec, char splitMark = ',')
        {
            LVector3 resVec = LVector3.zero;

            strVec = strVec.Replace("\"", "");
            var arr = strVec.Split(splitMark);
            // Each present component is tried on its own, and a missing or unparsable one stays 0.
            // So "1.5,abc" gives (15000, 0, 0).
            if (arr.Length >= 1)
            {
                float.TryParse(arr[0], out resVec.x);
            }
            if (arr.Length >= 2)
            {
                float.TryParse(arr[1], out resVec.y);
            }
            if (arr.Length >= 3)
            {
                float.TryParse(arr[2], out resVec.z);
            }
            return U3DVector2LSVector(resVec);
        }

        public static LSVector ParseLSVector(string strVec, char splitMark = ',')
        {
            LSVector resVec = LSVector.Zero;
            strVec = strVec.Replace("\"", "");
            var arr = strVec.Split(splitMark);
            // Values are taken as already fixed-point and are not scaled, so "15000,0,0" stays
            // (15000, 0, 0).
            if (arr.Length < 3)
                return resVec;
            resVec.x = int.Parse(arr[0]);
            resVec.y = int.Parse(arr[1]);
            resVec.z = int.Parse(arr[2]);

            return resVec;
        }

        public static LSVector2 ParseLSVector2(string strVec, char splitMark = ',')
        {
            LSVector2 resVec = LSVector2.Zero;
            strVec = strVec.Replace("\"", "");
            var arr = strVec.Split(splitMark);
            // Needs at least two parts, otherwise the zero vector is returned.
            if (arr.Length < 2)
                return resVec;
            resVec.x = int.Parse(arr[0]);
            resVec.y = int.Parse(arr[1]);
            return resVec;
        }

        public static Vect3 ParseToVect(LVector3 vec)
        {
            // Components are copied one to one with no scaling, here and in ParseToVector.
            Vect3 vect = new Vect3();
            vect.x = vec.x;
            vect.y = vec.y;
            vect.z = vec.z;
            return vect;
        }

        public static LVector3 ParseToVector(Vect3 vec)
        {
            LVector3 vector = new LVector3();
            vector.x = vec.x;
            vector.y = vec.y;
            vector.z = vec.z;
            return vector;
        }
    }
}
