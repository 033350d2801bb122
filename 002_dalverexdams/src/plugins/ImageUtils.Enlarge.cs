using System;

namespace dalverex.dams.plugins
{
    public partial class ImageUtils
    {
        private static unsafe bool EnlargeData(byte* pInBuff, int wWidth, int wHeight, byte* pOutBuff, int wNewWidth, int wNewHeight)
        {
            // An axis that shrinks is shrunk first, into a buffer of the smaller size on each
            // axis, which is then enlarged.
            if(wNewWidth < wWidth || wNewHeight < wHeight)
            {
                int wMidWidth = Math.Min(wWidth, wNewWidth), wMidHeight = Math.Min(wHeight, wNewHeight);
                byte[] mid = new byte[(wMidWidth*24 + 31)/32*4 * wMidHeight];
                fixed(byte* pMid = mid)
                    return ShrinkData(pInBuff, wWidth, wHeight, pMid, wMidWidth, wMidHeight)
                        && EnlargeData(pMid, wMidWidth, wMidHeight, pOutBuff, wNewWidth, wNewHeight);
            }

            long i, j, k;

            byte* pBuff = pInBuff;
            byte* pBytes;
            byte* pSrc;
            byte* pResult = pOutBuff;
            // Row strides are padded to a multiple of 4 bytes, as in ShrinkData.
            long align = (wWidth*24 + 31)/32*4;
            long newalign = (wNewWidth*24 + 31)/32*4;

            // Built over the target pixels: each one takes its share of one source pixel, or of
            // two when it straddles a source boundary.
            float[] pHCoeff = CreateCoeff(wNewHeight, wHeight, false);
            float[] pWCoeff = CreateCoeff(wNewWidth, wWidth, false);
            fixed(float* pCoeff = pHCoeff, pWCoeff2 = pWCoeff)
            {
                if(pWCoeff2 == null || pCoeff == null) return false;

                float*	pHor = pCoeff;
                float*	pRow;
                float	res;
                bool	bXchanged, bYchanged;

                // Do enlarge
                for(j = 0; j < wNewHeight; ++j) 
                {
                    pSrc    = pBuff;
                    pBytes  = pResult;
                    pRow    = pWCoeff2;
                    // A positive second weight means this target row also takes from the next
                    // source row.
                    bYchanged = *(pHor + 1) > F_DELTA;

                    for(i = 0; i < wNewWidth; ++i) 
                    {
                        bXchanged = *(pRow + 1) > F_DELTA;
                        for(k = 0; k < 3; ++k)
                        {
                            res = *pRow * *pHor * (float)*(pSrc+k);
                            if(bXchanged)
                                res += *(pRow + 1) * *pHor * (float)*(pSrc+3+k);
                            if(bYchanged) 
                            {
                                res += *pRow * *(pHor + 1) * (float)*(pSrc+align+k);
                                if(bXchanged)
                                    res += *(pRow + 1) * *(pHor + 1) * (float)*(pSrc+align+3+k);
                            }
                            *(pBytes+k) = (byte)(res + 0.5f);
                        }
                        // A target pixel that ends or straddles a source pixel moves on to the
                        // next source column.
                        if(Math.Abs(*(pRow + 1)) > F_DELTA) 
                            pSrc += 3;

                        pRow += 2;
                        pBytes += 3;
                    }

                    // Likewise the source row moves on when this target row ends or straddles it.
                    if(Math.Abs(*(pHor + 1)) > F_DELTA) 
                        pBuff += align;

                    pHor += 2;
                    pResult += newalign;
                }

                return true;
            }
        }
    }
}
