/*
 * Keeps a TextMeshPro label's font matched to the current language. On Awake it subscribes to the
 * language-change event and applies the current language at once, and OnDestroy removes the
 * subscription. The handler falls back to DefaultFont and only switches when the localization
 * settings list a replacement for DefaultFont under that language.
 */
using UnityEngine;
using TMPro;
using LorvaTor.Localization;

[RequireComponent(typeof(TextMeshProUGUI))]
public class FontSwap : MonoBehaviour
{
	public TMP_FontAsset DefaultFont;
	
    private TextMeshProUGUI m_TextMesh;


	// ---------- Unity ---------- //
	////////////////////////////////////////////////////////////////////////////////////////////////////
    private void Awake()
    {
        m_TextMesh = GetComponent<TextMeshProUGUI>();
        // Without the text component nothing is subscribed, and the font is never changed.
        if(!m_TextMesh)
        {
			return;
        }
        
        LocalizationInterface.OnLanguageChanged += OnLanguageChangedHandler;
        OnLanguageChangedHandler(LocalizationInterface.Language);
    }
	
	
	// ---------- OnDestroy ---------- //
	////////////////////////////////////////////////////////////////////////////////////////////////////	
	private void OnDestroy()
	{
		LocalizationInterface.OnLanguageChanged -= OnLanguageChangedHandler;
	}
    
    
	// ---------- Handlers ---------- //
	////////////////////////////////////////////////////////////////////////////////////////////////////
	void OnLanguageChangedHandler(string aNewLanguage)
    {
    	TMP_FontAsset _ReplaceeFont = DefaultFont;
		if (LocalizationInterface.Settings != default(LocalizationSettings))
		{
			// The first swap entry for the language, and within it the first info that replaces
			// DefaultFont with a non-null font, wins. Otherwise DefaultFont is restored.
			LocalizationFontSwap _FontSwap = LocalizationInterface.Settings.FontSwaps.Find(fs => fs.LanguageID.Equals(aNewLanguage));
			if (_FontSwap != default(LocalizationFontSwap))
			{
				foreach (LocalizationFontSwapInfo _Info in _FontSwap.SwapInformations)
				{
					if (_Info.ReplaceeFont == DefaultFont && _Info.ReplacerFont != default(TMP_FontAsset))
					{
						_ReplaceeFont = _Info.ReplacerFont;
						break;
					}
				}
			}
		}
		
		if (m_TextMesh.font != _ReplaceeFont)
		{	
			m_TextMesh.font = _ReplaceeFont;
		}
    }
}
