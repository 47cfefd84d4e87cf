using System.Collections.Generic;

namespace RevitModel
{
    // 常驻楼梯信息   放在Unit下，永远记录所有楼梯信息
    // 可以从数据库中直接获取每一层的所有楼梯信息   不需要每次从图中查找发生变化的部分后再添加到楼梯信息表中
    public struct Sr_StairInfo
    {
        public int ID;                                      // 楼梯ID
        /// <summary>
        /// Integer code, unlike EN_STAIRTYPE, so the two numberings need not agree.
        /// </summary>
        public int nStairType;                              // 楼梯类型   0代表单跑楼梯  1代表双跑  2代表剪刀 
        public int nStairPars;                              // 楼梯部分数量  1、2、3、4     1是单跑、2是双跑、3是剪刀、4是剪刀中矩形梯踏步过多一分为2的
        public int nStairSlabs;                             // 踩步算作梯板的数量  单跑0  双跑1  剪刀1  矩形梯踩步多于1
        /// <summary>
        /// Zero can signal that no height is known yet.
        /// </summary>
        public int nHeight;                                 // 建筑层高  用来在后面确定有没有高度信息
        /// <summary>
        /// Keyed by integer, and null until the struct is filled in.
        /// </summary>
        public Dictionary<int, Sr_StairPartInfo> Lsp;       // 楼梯跑信息
        public Dictionary<int, Sr_StairSlabInfo> Lss;       // 梯板信息
    }
}
