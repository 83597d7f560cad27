// Stand-in for Visio's object model (Microsoft.Office.Interop.Visio): a plain in-memory model of
// the members this project calls. It is not Visio.
namespace Microsoft.Office.Interop.Visio
{
    // Only the members the project uses. The numbers are the stand-in's own; each only has to
    // differ from the others in its enum.

    public enum VisSectionIndices
    {
        visSectionObject = 1,
        visSectionCharacter,
        visSectionControls,
    }

    public enum VisRowIndices
    {
        visRowXFormOut = 1,
        visRowXForm1D,
        visRowLine,
        visRowFill,
        visRowPage,
    }

    public enum VisCellIndices
    {
        visXFormPinX = 1,
        visXFormPinY,
        visXFormWidth,
        visXFormHeight,
        visXFormLocPinX,
        visXFormLocPinY,
        visXFormAngle,
        vis1DBeginX,
        vis1DBeginY,
        vis1DEndX,
        vis1DEndY,
        visLinePattern,
        visLineColor,
        visLineWeight,
        visLineBeginArrow,
        visLineEndArrow,
        visLineBeginArrowSize,
        visLineEndArrowSize,
        visFillForegnd,
        visFillPattern,
        visPageWidth,
        visPageHeight,
        visPageScale,
        visPageDrawingScale,
        visCharacterSize,
        visCharacterColor,
        visCtlX,
        visCtlY,
    }

    public enum VisSelectionTypes
    {
        visSelTypeAll = 1,
    }

    public enum VisMeasurementSystem
    {
        visMSDefault = 0,
    }

    /// <summary>
    /// Flags, added together by the caller.
    /// </summary>
    public enum VisOpenSaveArgs
    {
        visOpenRO = 1,
        visOpenHidden = 2,
    }
}
