using System.Runtime.CompilerServices;

// URF_N 是 internal 类，由 Calmebex.Peripheral 的 VipCardReadHelper 使用。
[assembly: InternalsVisibleTo("Calmebex.Peripheral")]
