/*
 * Snapshot types for note animations, kept in CMusicParameter's note_anim_data and note_ss_data
 * lists. They hold named layer states with hash, length and speed, and per-note flags with a tween
 * start frame, start point and end point.
 */
using System.Collections.Generic;
using UnityEngine;

public class CNoteAnimParameter{

    public class LayerData
    {
        public string statename;
        public int statehash;
        public float length;
        public float speed;
    }

    public string name;
    public List<LayerData> layer;
    public bool bCircle;
}

public class CSSNoteAnimParameter{

    public class SSNoteData
    {
        public bool isActive;
        public bool isEnd;
        public bool isMove;
    }

    public class TweenPosData
    {
        /// <summary>
        /// Three-element arrays, zero by default.
        /// </summary>
        public float[] m_from = new float[] { 0.0f, 0.0f, 0.0f };
		public float[] m_to = new float[] { 0.0f, 0.0f, 0.0f };
        public int m_StartFrame;
    }

    public SSNoteData note_data;
    public TweenPosData note_tw_data;
}
