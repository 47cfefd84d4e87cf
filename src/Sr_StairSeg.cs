/*
 * Gathers one stair segment of a floor: ID, stair type, floor references, first-riser height and
 * riser count, plus flights, landings, beams, shear-wall columns and a rotation angle.
 */
using System.Collections.Generic;
using RevitModel;

// 楼梯段信息
namespace RevitModel
{
    // 楼梯段信息
    public struct Sr_StairSeg
    {
        public int nStairID;                                // 楼梯ID
        public EN_STAIRTYPE eStairType;                     // 楼梯类型
        public int nFlr;                                    // 楼层
        public int nFirRisHeight;                           // 首阶高
        public int nFlrID;                                  // 本楼高楼层 
        public int nFlrDownID;                              // 本楼低楼层
        public int nRiserCount;                             // 楼梯踏步数
        public bool bExStairColu;                           // 是否有楼梯剪力墙
        /// <summary>
        /// These lists are reference types, so copies of this struct share the same list objects,
        /// and a default instance leaves them null.
        /// </summary>
        public List<Sr_StairStep> LStPartPos;               // 楼梯跑
        public List<Sr_StairLanding> LStSlabPos;            // 梯板
        public List<Sr_StairBeam> LStairBeam;               // 楼梯梁
        public List<Sr_StairColumn> LStairColumn;           // 楼梯剪力墙
        public double angle;                                // 楼梯旋转角度
    }
}
