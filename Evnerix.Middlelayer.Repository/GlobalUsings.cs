// The repositories name enums as ModuleEnum.X; ModuleEnum is a namespace of Common.
global using ModuleEnum = Evnerix.Middlelayer.Common.ModuleEnum;
