/*
 * Shows a queue of cards one after another, each for a timed exposure, then hides the screen.
 * InitInfo copies the card list and starts RecuriveAnimation, which pops the first card, spawns a
 * big or blue preview into m_CardContainer and calls Animate. Animate's sequence reveals the card
 * and later calls Close, whose end-of-tween callback calls RecuriveAnimation again for the next
 * card. Clicking after a card appears closes it early through the same Close. When the queue is
 * empty, HideScreen runs the stored completion callback and hides the screen.
 */
using System.Collections.Generic;
using DG.Tweening;
using LorvaTor.Pooling;
using LorvaTor.ScreenModule;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Localization = LorvaTor.Localization;
using Audio = LorvaTor.Audio;

public class ShowOpponentCardScreen : BaseScreen, IPointerClickHandler
{
   [Header("ShowOpponentCardScreen")]
   [Tooltip("How many seconds we will show the card before hiding it")]
   [SerializeField] ScaledFloat m_ExposureTime = new ScaledFloat(3f, ApplicationManager.CardExposureDurationScaler);
   public Transform m_CardContainer;
   
   [Header("Title")]
   [SerializeField] private GameObject m_TitleContainer;
   [SerializeField] private TMPro.TextMeshProUGUI m_TitleText;

   [Header("Big Card")]
   public BigCardPreview m_CardPrefab;
   [Tooltip("Offset on the BigCardPreview RectTransform so it looks centered")]
   public Vector2 m_CardOffset = new Vector2(0, -50f);
   [Tooltip("When card is hiding, will it move Y? ie:-50f will move up")]
   public float m_CardOutOffset = 0f;

   [Header("Blue Card")]
   public BlueCardPreview m_BlueCardPrefab;
   [Tooltip("Offset  BlueCardPreview RectTransform so it looks centered")]
   public Vector2 m_BlueCardOffset = new Vector2(-150, 0);
   [Tooltip("When card is hiding, will it move Y? ie:-50f will move up")]
   public float m_BlueCardOutOffset = 0f;

   [Tooltip("When title is being displayed, how far do we offset the card from Card Offset, or Blue Card Offset?")]
   public float m_CardOffsetWithTitle;

   [Header("SFX")]
   public string m_SoundIn = "SFX_INGAME_CARDOPEN";
   public string m_SoundOut;
   public string m_SoundClose = "SFX_INGAME_CARDCLOSE";

   protected int _playerID;
   protected bool _isBlueCard;
   protected RectTransform _animTransform;
   protected RectTransform _cardTransform;
   protected CanvasGroup _cardCanvasGroup;
   protected Animator _cardAnimator;
   /// <summary>
   /// _canClose turns true once a card is revealed and false when Close starts, so each card closes
   /// at most once. _isClosing is set by HideScreen and blocks clicks after the queue ends.
   /// </summary>
   protected bool _isClosing;
   protected bool _canClose;
   protected System.Action _OnComplete;
   protected List<OpponentCardData> _copyOpponentCards = new List<OpponentCardData>();
   protected Sequence _sequence;
   
   public override void InitInfo(object aInitInfo = null)
   {
      base.InitInfo(aInitInfo);
      ShowOpponentCardInitInfo initInfo = aInitInfo as ShowOpponentCardInitInfo;
      _playerID = initInfo.PlayerID;
      _OnComplete = initInfo.OnComplete;
      _isClosing = false;
      _canClose = false;

      bool hasTitle = !string.IsNullOrEmpty(initInfo.TitleLocID);
      if (m_TitleText != null && hasTitle)
      {
         m_TitleText.text = Localization.LocalizationInterface.GetLocalizedText(initInfo.TitleLocID);
      }
      
      if (m_TitleContainer != null)
      {
         m_TitleContainer.SetActive(hasTitle);
      }
      
      // Copied so that popping cards from the queue leaves the list held by the init info
      // unchanged.
      _copyOpponentCards = new List<OpponentCardData>(initInfo.Cards);
      RecuriveAnimation();
   }

   private void RecuriveAnimation()
   {
      if (_copyOpponentCards.Count > 0)
      {
         // Cards are taken from the front, so they are shown in the order given.
         OpponentCardData card = _copyOpponentCards[0];
         _copyOpponentCards.RemoveAt(0);
         _isBlueCard = card.IsBlueCardAction;

         if (_isBlueCard)
         {
            m_BlueCardPrefab.PoolInstantiate(m_CardContainer, false, (item) =>
            {
               item.Initialize(_playerID, card.CardID);
               InitiliazesLayout(item, m_BlueCardOffset);
            });
         }
         else
         {
            m_CardPrefab.PoolInstantiate(m_CardContainer, false, (item) =>
            {
               item.Initialize(_playerID, card.CardID);
               item.HideInteractives();
               item.HideFlavor();
               InitiliazesLayout(item, m_CardOffset);
            });
         }

         Animate();
      }
      else
      {
         HideScreen();
      }
   }

   /// <summary>
   /// Big previews expose their Animator through CardAnimator, while blue previews carry it as a
   /// component. Both then share the position and canvas group setup below.
   /// </summary>
   private void InitiliazesLayout(BaseCardPreview cardPreviewInstance, Vector2 offset)
   {
      _cardAnimator = cardPreviewInstance.CardAnimator;
      InitiliazesLayout(cardPreviewInstance.gameObject, offset);
   }

   private void InitiliazesLayout(BlueCardPreview cardPreviewInstance, Vector2 offset)
   {
      _cardAnimator = cardPreviewInstance.GetComponent<Animator>();
      InitiliazesLayout(cardPreviewInstance.gameObject, offset);
   }
   
   private void InitiliazesLayout(GameObject cardPreviewInstance, Vector2 offset)
   {
      _cardTransform = cardPreviewInstance.GetComponent<RectTransform>();
      _cardTransform.anchoredPosition = offset;
      // May be null. Close then skips the fade and starts the next card from the end of the move
      // tween instead.
      _cardCanvasGroup = cardPreviewInstance.GetComponentInChildren<CanvasGroup>();
   }
   
   
   public void OnPointerClick(PointerEventData pointerEventData)
   {
      // Both flags must allow the close: nothing closes before the card is revealed, or after
      // HideScreen has started.
      if (_canClose && !_isClosing)
      {
         Close();
         if (!string.IsNullOrEmpty(m_SoundClose))
         {
            Audio.AudioInterface.PlaySound(m_SoundClose, 1f, 0, 0);
         }
      }
   }
   
   protected virtual void Animate()
   {
      // The container starts hidden, and any tweens still running on it or on the card's canvas
      // group are killed so they cannot move or fade the new card. Alpha is reset to 1 in case a
      // fade left it lower.
      _animTransform = m_CardContainer.GetComponent<RectTransform>();
      _animTransform.gameObject.SetActive(false);
      _animTransform.DOKill(false);

      if (_cardCanvasGroup != null)
      {
         _cardCanvasGroup.DOKill(false);
         _cardCanvasGroup.alpha = 1;
      }
      
      bool isOpponent = GameManager.Instance.Game.GameInfo.GetPlayerWithLocalId(_playerID).IsOpponent();
      bool shouldSkipAnimations = ApplicationManager.Instance.Configuration.Settings.ShouldSkipAnimation(isOpponent);
      
      // Timeline: a 0.3 s delay, a reveal with a scaled 0.6 s rise from 50 units below, then
      // m_ExposureTime plus 0.4 s before Close. If the exposure comes to 3, Close runs about 3.7 s
      // after Animate starts. With skipped animations, every step takes 0 s.
      _sequence = DOTween.Sequence();
      _sequence.AppendInterval(shouldSkipAnimations ? 0f : 0.3f);
      _sequence.AppendCallback(() =>
      {
         _canClose = true;
         _animTransform.gameObject.SetActive(true);
         if (!string.IsNullOrEmpty(m_SoundIn))
         {
            Audio.AudioInterface.PlaySound(m_SoundIn, 1f, 0, 0);
         }

         var burstAnimDuration = shouldSkipAnimations ? 0f : ApplicationManager.FeedbackDurationScaler(0.6f);
         // From() makes the tween start 50 units lower and end at the current position.
         _animTransform.DOAnchorPosY(_animTransform.anchoredPosition.y - 50, burstAnimDuration).From().SetEase(Ease.OutQuint);
      });
      
      _sequence.AppendInterval(shouldSkipAnimations ? 0f : m_ExposureTime + 0.4f);
      _sequence.AppendCallback(() =>
      {
         Close();
      });

      _sequence.Play();
      
   }

   protected virtual void Close()
   {
      if (_isClosing || !_canClose)
      {
         return;
      }
      // Cleared at once so that a click and the sequence's own Close callback cannot both run the
      // close.
      _canClose = false;

      if (_cardAnimator != null)
      {
         _cardAnimator.SetTrigger("Close");
      }
      
      bool isOpponent = GameManager.Instance.Game.GameInfo.GetPlayerWithLocalId(_playerID).IsOpponent();
      bool shouldSkipAnimations = ApplicationManager.Instance.Configuration.Settings.ShouldSkipAnimation(isOpponent);
      
      _animTransform.DOKill(false);
      // Moves the container by the out offset for the current card kind. Both offsets default to
      // 0, so by default this only waits out the duration.
      _animTransform.DOAnchorPosY(_animTransform.anchoredPosition.y + (_isBlueCard ? m_BlueCardOutOffset : m_CardOutOffset), ApplicationManager.FeedbackDurationScaler(shouldSkipAnimations ? 0: 0.35f)).SetEase(Ease.InQuint).OnComplete(() =>
      {
         if (_cardCanvasGroup == null)
         {
            RecuriveAnimation();
         }
      });
      
      if (_cardCanvasGroup != null)
      {
         _cardCanvasGroup.DOFade(0, ApplicationManager.FeedbackDurationScaler(shouldSkipAnimations ? 0: 0.25f)).SetEase(Ease.InSine).OnComplete(RecuriveAnimation);
      }

      if (m_CardContainer.childCount > 0)
      {
         // Destroys the container's first child, which is the preview spawned for this card.
         Destroy(m_CardContainer.GetChild(0).gameObject);
      }

      if (!string.IsNullOrEmpty(m_SoundOut))
      {
         Audio.AudioInterface.PlaySound(m_SoundOut, 1f, 0, 0);
      }

      // Killing the sequence stops its pending auto-close when the card was closed early by a
      // click.
      if (_sequence != null)
      {
         _sequence.Kill(false);
      }

      _sequence = null;
   }

   public override void HideScreen()
   {
      // The callback is taken and cleared before it runs, so a later HideScreen call will not run
      // it again.
      _isClosing = true;
      System.Action onComplete = _OnComplete;
      _OnComplete = null;
      _sequence = null;

      if (onComplete != null)
      {
         onComplete();
      }

      // A show from inside the completion (its InitInfo clears _isClosing) keeps the screen and its own callback.
      if (_isClosing)
      {
         GameManager.Instance.Game.HUD.HUDScreenManager.HideScreen(this);
      }
   }
}
