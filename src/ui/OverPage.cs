/*
 * Game-over screen. It shows this run's score and the stored best, and offers buttons to restart,
 * share or return home.
 */
using UnityEngine;
using UnityEngine.UI;
using fentarix.flying.controller;
using fentarix.flying.core;

namespace fentarix.flying.ui {
    public class OverPage : UIBase {
        public Text score;
        public Text highestScore;

        public override void On() {
            base.On();

            // GameOver saves a new best before calling On, so the shown best already includes this
            // run.
            highestScore.text = ScoreChecker.GetHighestScore().ToString();
        }

        public void SetScore(int value) {
            // Zero and negative values both display as "0".
            if (value <= 0) score.text = "0";
            else score.text = value.ToString();
        }

        public void OnClickRestart() {
            Off();
            // Restart goes through GameReady, resetting the whole session.
            GameManager.GetInstance.GameRestart();
        }

        public void OnClickShare() {
            AndroidNative.GetInstance.Share();
        }

        public void GoHome() {
            Off();
            GameManager.GetInstance.GoLobby();
        }
    }

}
