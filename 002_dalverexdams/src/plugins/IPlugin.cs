using System;
using System.Drawing;

namespace dalverex.dams.plugins
{
    public interface IPlugin
    {
        #region Plug-in attribute

        /// <summary>
        /// Key used by PluginCollection.GetByFilterID to pick this plug-in, so it should be unique
        /// among loaded plug-ins.
        /// </summary>
        int FilterID				{ get; }
        string FilterName			{ get; }
        string []SupportedFileFormats { get; }
        string []SupportedExtensions { get; }
        string []SupportedMacFileTypes { get; }
            
        string FileFormat			{ get; }
        string Extension			{ get; }	
        string MacFileType			{ get; }

        #endregion //Plug-in attribute

        #region open file

        /// <summary>
        /// Must succeed before the size, resolution and thumbnail members give meaningful values.
        /// </summary>
        bool OpenFile(string FileName);
        void CloseFile();

        #endregion

        #region Get file attribute

        Size		PixelSize		{ get; }				// Get image size (pixel)
        SizeF		ImageSize		{ get; }				// Get image size (mm)
        int			X_Resolution	{ get; }					// Get horizontal resolution (dpi)
        int			Y_Resolution	{ get; }					// Get vertical   resolution (dpi)
        int			ColorDepth		{ get; }				// Get color number, ColorNum = Pow(2, ColorDepth)
        /// <summary>
        /// Still pictures report -1 here instead of a play time.
        /// </summary>
        TimeSpan	TimeLength		{ get; }				// Get length (play time). If is not motion data return TimeLength = -1;
        bool		IsRasterImage	{ get; }					// Is raster image

        #endregion

        #region Generate thumb file

		//----Generate single page thumb------------------

		// Resolution: 128, 64, 32, 16...
        bool GenerateThumbFile(string thumbFileName, int Resolution);

		// Width, Height: Thumb size
	    bool GenerateThumbFile(string thumbFileName, int Width, int Height);

		//----Generate multi-pages continuous thumb------------------

		// Resolution: 128, 64, 32, 16...
        bool GenerateThumbFile(string thumbFileName, int StartPage, int EndPage, int Resolution);

		// Width, Height: Thumb size
	    bool GenerateThumbFile(string thumbFileName, int StartPage, int EndPage, int Width, int Height);

        #endregion
    }
}
