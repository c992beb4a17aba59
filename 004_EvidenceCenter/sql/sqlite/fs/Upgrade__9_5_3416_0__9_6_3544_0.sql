UPDATE DbVersion SET Major = 9, Minor = 6, Build = 3544;
