/*
 * Returns the localized log texts for plant and heat conversion from fixed localization keys.
 */
using LorvaTor.Localization;

public static class ConversionUtility
{
    public static string GetPlantConversionLogLocalizedText()
    {
        return LocalizationInterface.GetLocalizedText("Log/PlantConversion");
    }

    public static string GetHeatConversionLogLocalizedText()
    {
        return LocalizationInterface.GetLocalizedText("Log/HeatConversion");
    }
}
