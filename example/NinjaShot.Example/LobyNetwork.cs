using UnityEngine;
using UnityEngine.UI;
using static NinjaShot.Example.Build;

namespace NinjaShot.Example
{
    public static partial class Scenes
    {
        /// <summary>The lobby's buttons that ask the server first (CNetWorkManager), and the panels its answers show.</summary>
        static partial void BuildLobyNetwork(LobyScene loby)
        {
            // one network-error popup and one loading panel for every check (Escape closes what is tagged Panel)
            GameObject error = Panel("NetWorkErrorPanel", loby.Canvas, false, "Panel");
            GameObject loading = Panel("ServerLodingPanel", loby.Canvas);
            CNetWorkManager net = Add<CNetWorkManager>(Obj("NetWorkManager"));

            // the nickname panel: its OK button is NetWorkManager.Challenge_NickNamePanelConnectCheck
            CNickNamePanel nickName = net._NickNamePanel = Add<CNickNamePanel>(loby.NickNamePanel);
            nickName._NameInputFiled = Add<InputField>(Ui("NickNameInput", loby.NickNamePanel.transform));
            nickName._NickNameErrorPanel = Panel("NickNameErrorPanel", loby.NickNamePanel.transform);
            Add<CChallengeErrorinfo>(nickName._NickNameErrorPanel)._NameInputFiled = nickName._NameInputFiled;
            nickName._NetWorkErrorPanel = error;

            // the lobby's ranking and Google buttons
            CRankManager rank = net._Rankmanager = Add<CRankManager>(Obj("RankManager"));
            rank._RankPanel = Panel("RankPanel", loby.Canvas, false, "Panel");
            rank._MedalText = Text("MedalText", rank._RankPanel.transform);
            rank._RankText = Text("RankText", rank._RankPanel.transform);
            rank._NetWorkErrorPanel = error;
            net._LobyManager = Add<CLobyManager>(Obj("LobyManager"));
            net._LobyManager._NetWorkErrorPanel = error;

            // the challenge shop's play and reward-gold buttons
            Transform shop = loby.ChallengeShopPanel.transform;
            CChallengeManager challenge = net._ChallengeManager = Add<CChallengeManager>(Obj("ChallengeManager", shop));
            challenge._NetWorkManager = net;
            challenge._ChallengePlayBtn = Add<Animator>(Ui("ChallengePlayBtn", shop));
            challenge._FadeOutImage = Image("FadeOutImage", loby.Canvas, false).gameObject;
            challenge._NetWorkConnectErrorpanel = error;
            challenge._RankServerLodingPanel = loading;
            CChallenge_ReWardManager reward = net._ReWardGoldManager = Add<CChallenge_ReWardManager>(Obj("ReWardGoldManager", shop));
            reward._NetWorkManager = net;
            reward._ReWardAdsManager = Add<CReWardAdsManager>(Obj("ReWardAdsManager"));
            reward._ServerLodingPanel = loading;
            reward._NetWorkErrorPanel = error;
        }
    }
}
