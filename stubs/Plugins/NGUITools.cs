public class NGUIPlaceholder {}
