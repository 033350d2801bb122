/*
 * Resizes 24-bit RGB bitmaps and creates or opens named semaphores. The public ScaleBitmap locks
 * both bitmaps' pixel buffers and hands raw pointers to the private overload, which picks
 * ShrinkData when neither dimension grows and EnlargeData otherwise, then unlocks both. ShrinkData
 * uses CreateCoeff to build a weight pair per source pixel on each axis and area-averages source
 * pixels into two float row buffers before writing bytes to the output.
 */
using System;
using System.Drawing;
using System.Threading;

namespace dalverex.dams.plugins
{
    public partial class ImageUtils
    {
        /// <summary>
        /// Threshold above which a coefficient counts as nonzero, so float rounding in a weight
        /// does not trigger a spill or a step to the next output pixel.
        /// </summary>
        static float F_DELTA	 = 0.0001f;

        public ImageUtils()
        {
        }

        public static unsafe System.Drawing.Bitmap ScaleBitmap(System.Drawing.Image f_Image, int wOrgWidth, int wOrgHeight, int wNewWidth, int wNewHeight, bool CanChangeSize)
        {
            System.Drawing.Bitmap bmpNew = null;

            try
            {
                // 24bpp gives the 3-bytes-per-pixel layout the pointer code assumes; a failed
                // allocation returns null instead of throwing.
                bmpNew = new Bitmap(wNewWidth, wNewHeight, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                if(bmpNew == null)
                    return null;
            }
            catch(Exception)
            {
                return null;
            }

            Rectangle OrgRect = new Rectangle(0, 0, wOrgWidth, wOrgHeight);
            // Asks GDI+ for the source in the same 24-bit layout; the cast requires f_Image to be
            // a Bitmap.
            System.Drawing.Imaging.BitmapData orgData = ((System.Drawing.Bitmap)f_Image).LockBits(OrgRect, System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

            byte* pOrgData = (byte*) orgData.Scan0.ToPointer();

			Rectangle NewRect = new Rectangle(0, 0, wNewWidth, wNewHeight);
			System.Drawing.Imaging.BitmapData bmpData = bmpNew.LockBits(NewRect, System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            byte* pNewData = (byte*) bmpData.Scan0.ToPointer(); 

			// Scale bitmap	
            bool retCode = ScaleBitmap(pOrgData, wOrgWidth, wOrgHeight, wNewWidth, wNewHeight, pNewData);

			// Unlock buffer
            ((System.Drawing.Bitmap)f_Image).UnlockBits(orgData);
            // Both buffers are unlocked before the result is checked, so neither bitmap stays
            // locked when scaling fails.
            bmpNew.UnlockBits(bmpData);

            if(!retCode)
            {
                bmpNew.Dispose();
                return null;
            }
            else
				return bmpNew;
        }

        /***************************************************************************/
        // Scale bitmap
		private static unsafe bool ScaleBitmap(byte* pData, int wOrgWidth, int wOrgHeight, int wNewWidth, int wNewHeight, byte* NewData)
		{
			// Shrinking applies only when neither dimension grows; 100x50 to 80x60 goes to
			// EnlargeData because the height grows.
			if(wOrgWidth >= wNewWidth && wOrgHeight >= wNewHeight)
				return ShrinkData(pData, wOrgWidth, wOrgHeight, NewData, wNewWidth, wNewHeight);
			else
				return EnlargeData(pData, wOrgWidth, wOrgHeight, NewData, wNewWidth, wNewHeight);
		}
		/// <summary>
		/// For source pixel j, pCoeff[2j] is its weight in the current output pixel and
		/// pCoeff[2j+1] is 0 (same output continues), a positive share spilling into the next
		/// output pixel, or -1 marking that the output pixel ends exactly here. Example nLen 3,
		/// nNewLen 2: pairs (0.667,0), (0.333,0.333), (0.667,-1), so output 0 = 0.667·p0 + 0.333·p1
		/// and output 1 = 0.333·p1 + 0.667·p2.
		/// </summary>
		private static float[] CreateCoeff(long nLen, long nNewLen, bool bShrink)
		{
			long nP	   = 0;		
			long nR    = 0;

			try
			{
				// Allocate memory
				float[] pCoeff = new float[2*nLen];
				if(pCoeff == null) return null;
				for(int z = 0; z < pCoeff.Length; ++z) pCoeff[z] = 0.0f;

				// Calculate coeffient
				float fCoeff	 = bShrink ? 
					(float) nNewLen / (float) nLen : 1.0f;
				long  nWholeLen  = bShrink ? nLen : nNewLen;	// for 2.5 => 2 1 0.5
				long  j = 0;

				for( ; j < nLen; ++j) 
				{
					// Positions are in units where a source pixel spans nNewLen and an output
					// pixel spans nLen; nP is where pixel j starts inside the current output
					// pixel, nR where it ends.
					nR = nP + nNewLen;
					if(nR > nLen) 
					{
						// Pixel j crosses an output boundary, so its weight is split and the
						// remainder carried into the next output pixel.
						pCoeff[2*j]	  = (float)(nLen-nP)/(float)nWholeLen;
						pCoeff[2*j+1] = (float)(nR-nLen)/(float)nWholeLen;
						nR -= nLen;
					}	
					else
					{
						pCoeff[2*j] = fCoeff;
						if(nR == nLen) 
						{
							// A marker, not a weight: ShrinkData tests only its magnitude to
							// advance output, and its sign keeps it from counting as a spill.
							pCoeff[2*j+1] = -1.0f;
							nR=0;
						}
					}
					nP = nR;
				}

				return pCoeff;
			}
			catch(Exception)
			{
				return null;
			}
		}
        private static unsafe bool ShrinkData(byte* pInBuff, int wWidth, int wHeight, byte* pOutBuff, int wNewWidth, int wNewHeight)
        {
			long i, j, k, l;

            byte* pBuff = pInBuff;
            byte* pBytes;
            byte* pResult = pOutBuff;
            // Rows are padded to a multiple of 4 bytes: width 5 gives (120+31)/32*4 = 16 bytes,
            // not 15.
            long align = (wWidth*24 + 31)/32*4;
            long newalign = (wNewWidth*24 + 31)/32*4;

            float[] pHCoeff = CreateCoeff(wHeight, wNewHeight, true);
            float[] pWCoeff = CreateCoeff(wWidth, wNewWidth, true);
            fixed(float* pCoeff = pHCoeff, pWCoeff2 = pWCoeff)
            {
                // fixed yields a null pointer for a null array, so this catches CreateCoeff
                // failing.
                if(pWCoeff2 == null || pCoeff == null) return false;

                float*	pHor = pCoeff;
                float*	pRow = pWCoeff2;
                float	res;
                bool	bXchanged, bYchanged;
                long	nTemp;

                // temporary data buffer 2 rows
                float[]	bytesTemp = new float[6*wNewWidth];
                if(bytesTemp == null) return false;
                for(int y = 0; y < bytesTemp.Length; ++y) bytesTemp[y] = 0.0f;
                fixed(float* pb = bytesTemp)
                {
                    float* pRows  = pb;
                    float* pRows2 = pb + 3*wNewWidth;
                    nTemp = 3*wNewWidth;

                    // Do shrink
                    for(j = 0; j < wNewHeight; ) 
                    {
                        // Each pass consumes one source row; j advances only when that row closes
                        // an output row.
                        pBytes	= pBuff ;
                        pBuff	+= align;

                        float* pRowsCur  = pRows;
                        float* pRows2Cur = pRows2;

                        pRow = pWCoeff2;
                        // True when this source row spills part of its weight into the next output
                        // row.
                        bYchanged = *(pHor + 1) > F_DELTA;

                        for(i = 0; i < wNewWidth; ) 
                        {
                            // A source pixel's contribution is the product of its horizontal and
                            // vertical weights.
                            res = *pRow * *pHor; 
                            for(k = 0; k < 3; ++k)
                                *(pRowsCur + k)  += res*(float)*(pBytes+k);					
                            bXchanged = *(pRow + 1) > F_DELTA;
                            if(bXchanged) 
                            {
                                res = *(pRow + 1) * *pHor;
                                for(k = 0, l = 3; k < 3; ++k, ++l)
                                    *(pRowsCur+l)  += res*(float)*(pBytes+k);					
                            }
                            if(bYchanged) 
                            {
                                res = *pRow * *(pHor + 1);
                                for(k = 0; k < 3; ++k)
                                    *(pRows2Cur + k)  += res*(float)*(pBytes+k);					
                                if(bXchanged) 
                                {
                                    res = *(pRow + 1) * * (pHor + 1);
                                    for(k = 0, l = 3; k < 3; ++k, ++l)
                                        *(pRows2Cur+l)  += res*(float)*(pBytes+k);					
                                }
                            }
                            // Both -1 and a positive spill close the current output column, so the
                            // write position moves one pixel on; the source pointer moves every
                            // pass.
                            if(Math.Abs(*(pRow + 1)) > F_DELTA) 
                            {
                                ++i;
                                pRowsCur  += 3;
                                pRows2Cur += 3;
                            }

                            pRow += 2;
                            pBytes += 3;
                        }

                        if(Math.Abs(*(pHor + 1)) > F_DELTA) 
                        {
                            pRowsCur = pRows;
                            pBytes   = pResult;
                            // The float sums are truncated, not rounded, to bytes; 254.9 becomes
                            // 254.
                            k = 3*wNewWidth;
                            while(k > 0) 
                            {
                                *pBytes = (byte) *pRowsCur;
                                --k;
                                ++pRowsCur;	
                                ++pBytes;
                            }

                            // Switch row
                            pRowsCur = pRows2;
                            // Swap so the spill row becomes the current row, then zero the new
                            // spill row before it collects again.
                            pRows2   = pRows;
                            pRows    = pRowsCur;
                            for(int kkk = 0; kkk < nTemp; ++kkk)
                                *(pRows2 + kkk) = 0.0f;						

                            // Next row
                            ++j;
                            pResult += newalign;
                        }

                        pHor += 2;

                    }
                }

                return true;
            }           
        }

		// Create a semaphore object. If name is already used, open it.
		public static Semaphore CreateSemaphore(string sName)
		{
			Semaphore g_sem = null;
			try
			{
				// Named semaphores are visible across processes, so callers passing the same name
				// share one object.
				g_sem = Semaphore.OpenExisting(sName);
			}
			catch(WaitHandleCannotBeOpenedException)
			{
				// Reached when no semaphore has this name yet; it is created with one slot, so one
				// holder at a time. Other exceptions from OpenExisting propagate.
				g_sem = new Semaphore(1, 1, sName);
			}

			return g_sem;
		}
    }
}
